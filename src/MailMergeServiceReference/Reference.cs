namespace MailMergePlugin.MailMergeServiceReference {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3082")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://mailmerge.webservices.garderix.com/xsd")]
    public class MailMergeTemplate : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string descriptionField;
        
        private System.Nullable<long> idField;

        private bool idFieldSpecified;
        
        private string modifiedByField;
        
        private string moduleField;
        
        private string templateNameField;

        private System.ComponentModel.PropertyChangedEventHandler propertyChanged;

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
        public string description {
            get {
                return this.descriptionField;
            }
            set {
                this.descriptionField = value;
                this.RaisePropertyChanged("description");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=1)]
        public System.Nullable<long> id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
                this.RaisePropertyChanged("id");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool idSpecified {
            get {
                return this.idFieldSpecified;
            }
            set {
                this.idFieldSpecified = value;
                this.RaisePropertyChanged("idSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=2)]
        public string modifiedBy {
            get {
                return this.modifiedByField;
            }
            set {
                this.modifiedByField = value;
                this.RaisePropertyChanged("modifiedBy");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=3)]
        public string module {
            get {
                return this.moduleField;
            }
            set {
                this.moduleField = value;
                this.RaisePropertyChanged("module");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=4)]
        public string templateName {
            get {
                return this.templateNameField;
            }
            set {
                this.templateNameField = value;
                this.RaisePropertyChanged("templateName");
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                this.propertyChanged = ((System.ComponentModel.PropertyChangedEventHandler)(System.Delegate.Combine(this.propertyChanged, value)));
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                this.propertyChanged = ((System.ComponentModel.PropertyChangedEventHandler)(System.Delegate.Remove(this.propertyChanged, value)));
            }
        }
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.propertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3082")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://webservices.garderix.com/xsd")]
    public class KeyValue : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string keyField;
        
        private string valueField;

        private System.ComponentModel.PropertyChangedEventHandler propertyChanged;

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
        public string key {
            get {
                return this.keyField;
            }
            set {
                this.keyField = value;
                this.RaisePropertyChanged("key");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=1)]
        public string value {
            get {
                return this.valueField;
            }
            set {
                this.valueField = value;
                this.RaisePropertyChanged("value");
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                this.propertyChanged = ((System.ComponentModel.PropertyChangedEventHandler)(System.Delegate.Combine(this.propertyChanged, value)));
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                this.propertyChanged = ((System.ComponentModel.PropertyChangedEventHandler)(System.Delegate.Remove(this.propertyChanged, value)));
            }
        }
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.propertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3082")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://webservices.garderix.com/xsd")]
    public class LoginInfo : object, System.ComponentModel.INotifyPropertyChanged {
        
        private int fetchSizeField;

        private bool fetchSizeFieldSpecified;

        private bool loginSuccessField;

        private bool loginSuccessFieldSpecified;

        private string messageField;
        
        private string officePluginVersionField;
        
        private string officeVersionField;
        
        private string passwordField;
        
        private long userIdField;

        private bool userIdFieldSpecified;
        
        private string userNameField;

        private System.ComponentModel.PropertyChangedEventHandler propertyChanged;

        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public int fetchSize {
            get {
                return this.fetchSizeField;
            }
            set {
                this.fetchSizeField = value;
                this.RaisePropertyChanged("fetchSize");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool fetchSizeSpecified {
            get {
                return this.fetchSizeFieldSpecified;
            }
            set {
                this.fetchSizeFieldSpecified = value;
                this.RaisePropertyChanged("fetchSizeSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public bool loginSuccess {
            get {
                return this.loginSuccessField;
            }
            set {
                this.loginSuccessField = value;
                this.RaisePropertyChanged("loginSuccess");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool loginSuccessSpecified {
            get {
                return this.loginSuccessFieldSpecified;
            }
            set {
                this.loginSuccessFieldSpecified = value;
                this.RaisePropertyChanged("loginSuccessSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=2)]
        public string message {
            get {
                return this.messageField;
            }
            set {
                this.messageField = value;
                this.RaisePropertyChanged("message");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=3)]
        public string officePluginVersion {
            get {
                return this.officePluginVersionField;
            }
            set {
                this.officePluginVersionField = value;
                this.RaisePropertyChanged("officePluginVersion");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=4)]
        public string officeVersion {
            get {
                return this.officeVersionField;
            }
            set {
                this.officeVersionField = value;
                this.RaisePropertyChanged("officeVersion");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=5)]
        public string password {
            get {
                return this.passwordField;
            }
            set {
                this.passwordField = value;
                this.RaisePropertyChanged("password");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public long userId {
            get {
                return this.userIdField;
            }
            set {
                this.userIdField = value;
                this.RaisePropertyChanged("userId");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool userIdSpecified {
            get {
                return this.userIdFieldSpecified;
            }
            set {
                this.userIdFieldSpecified = value;
                this.RaisePropertyChanged("userIdSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=7)]
        public string userName {
            get {
                return this.userNameField;
            }
            set {
                this.userNameField = value;
                this.RaisePropertyChanged("userName");
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                this.propertyChanged = ((System.ComponentModel.PropertyChangedEventHandler)(System.Delegate.Combine(this.propertyChanged, value)));
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                this.propertyChanged = ((System.ComponentModel.PropertyChangedEventHandler)(System.Delegate.Remove(this.propertyChanged, value)));
            }
        }
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.propertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3082")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://mailmerge.webservices.garderix.com/xsd")]
    public class WSModuleField : object, System.ComponentModel.INotifyPropertyChanged {
        
        private System.Nullable<int> childCountField;

        private bool childCountFieldSpecified;
        
        private string dataTypeField;
        
        private string displayLabelField;
        
        private string displayLabelPathField;
        
        private string fieldLabelField;
        
        private string fieldLabelPathField;
        
        private string fieldPathField;
        
        private System.Nullable<bool> isForeignField;

        private bool isForeignFieldSpecified;
        
        private string moduleField;
        
        private System.Nullable<int> uitypeField;

        private bool uitypeFieldSpecified;
        
        private WSModuleField wsModuleFieldField;

        private System.ComponentModel.PropertyChangedEventHandler propertyChanged;

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
        public System.Nullable<int> childCount {
            get {
                return this.childCountField;
            }
            set {
                this.childCountField = value;
                this.RaisePropertyChanged("childCount");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool childCountSpecified {
            get {
                return this.childCountFieldSpecified;
            }
            set {
                this.childCountFieldSpecified = value;
                this.RaisePropertyChanged("childCountSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=1)]
        public string dataType {
            get {
                return this.dataTypeField;
            }
            set {
                this.dataTypeField = value;
                this.RaisePropertyChanged("dataType");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=2)]
        public string displayLabel {
            get {
                return this.displayLabelField;
            }
            set {
                this.displayLabelField = value;
                this.RaisePropertyChanged("displayLabel");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=3)]
        public string displayLabelPath {
            get {
                return this.displayLabelPathField;
            }
            set {
                this.displayLabelPathField = value;
                this.RaisePropertyChanged("displayLabelPath");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=4)]
        public string fieldLabel {
            get {
                return this.fieldLabelField;
            }
            set {
                this.fieldLabelField = value;
                this.RaisePropertyChanged("fieldLabel");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=5)]
        public string fieldLabelPath {
            get {
                return this.fieldLabelPathField;
            }
            set {
                this.fieldLabelPathField = value;
                this.RaisePropertyChanged("fieldLabelPath");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=6)]
        public string fieldPath {
            get {
                return this.fieldPathField;
            }
            set {
                this.fieldPathField = value;
                this.RaisePropertyChanged("fieldPath");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=7)]
        public System.Nullable<bool> isForeign {
            get {
                return this.isForeignField;
            }
            set {
                this.isForeignField = value;
                this.RaisePropertyChanged("isForeign");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool isForeignSpecified {
            get {
                return this.isForeignFieldSpecified;
            }
            set {
                this.isForeignFieldSpecified = value;
                this.RaisePropertyChanged("isForeignSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=8)]
        public string module {
            get {
                return this.moduleField;
            }
            set {
                this.moduleField = value;
                this.RaisePropertyChanged("module");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=9)]
        public System.Nullable<int> uitype {
            get {
                return this.uitypeField;
            }
            set {
                this.uitypeField = value;
                this.RaisePropertyChanged("uitype");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool uitypeSpecified {
            get {
                return this.uitypeFieldSpecified;
            }
            set {
                this.uitypeFieldSpecified = value;
                this.RaisePropertyChanged("uitypeSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=10)]
        public WSModuleField wsModuleField {
            get {
                return this.wsModuleFieldField;
            }
            set {
                this.wsModuleFieldField = value;
                this.RaisePropertyChanged("wsModuleField");
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                this.propertyChanged = ((System.ComponentModel.PropertyChangedEventHandler)(System.Delegate.Combine(this.propertyChanged, value)));
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                this.propertyChanged = ((System.ComponentModel.PropertyChangedEventHandler)(System.Delegate.Remove(this.propertyChanged, value)));
            }
        }
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.propertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3082")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://mailmerge.webservices.garderix.com/xsd")]
    public class SourceListContent : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string messageField;

        private string[] sourceListContentField;
        
        private int totalRecordsField;

        private bool totalRecordsFieldSpecified;

        private System.ComponentModel.PropertyChangedEventHandler propertyChanged;

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
        public string message {
            get {
                return this.messageField;
            }
            set {
                this.messageField = value;
                this.RaisePropertyChanged("message");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("sourceListContent", IsNullable=true, Order=1)]
        public string[] sourceListContent {
            get {
                return this.sourceListContentField;
            }
            set {
                this.sourceListContentField = value;
                this.RaisePropertyChanged("sourceListContent");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public int totalRecords {
            get {
                return this.totalRecordsField;
            }
            set {
                this.totalRecordsField = value;
                this.RaisePropertyChanged("totalRecords");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool totalRecordsSpecified {
            get {
                return this.totalRecordsFieldSpecified;
            }
            set {
                this.totalRecordsFieldSpecified = value;
                this.RaisePropertyChanged("totalRecordsSpecified");
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                this.propertyChanged = ((System.ComponentModel.PropertyChangedEventHandler)(System.Delegate.Combine(this.propertyChanged, value)));
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                this.propertyChanged = ((System.ComponentModel.PropertyChangedEventHandler)(System.Delegate.Remove(this.propertyChanged, value)));
            }
        }
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.propertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3082")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://util.campaigns.crm.zenvatix.com/xsd")]
    public class CampaignStats : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string casesField;
        
        private string emailsNotSentField;
        
        private string emailsNotViewedField;
        
        private string emailsSentField;
        
        private string emailsViewedField;
        
        private string hardBounceField;
        
        private string notVisitedUrlField;
        
        private string optedOutField;
        
        private string softBounceField;
        
        private string visitedUrlField;

        private System.ComponentModel.PropertyChangedEventHandler propertyChanged;

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
        public string cases {
            get {
                return this.casesField;
            }
            set {
                this.casesField = value;
                this.RaisePropertyChanged("cases");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=1)]
        public string emailsNotSent {
            get {
                return this.emailsNotSentField;
            }
            set {
                this.emailsNotSentField = value;
                this.RaisePropertyChanged("emailsNotSent");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=2)]
        public string emailsNotViewed {
            get {
                return this.emailsNotViewedField;
            }
            set {
                this.emailsNotViewedField = value;
                this.RaisePropertyChanged("emailsNotViewed");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=3)]
        public string emailsSent {
            get {
                return this.emailsSentField;
            }
            set {
                this.emailsSentField = value;
                this.RaisePropertyChanged("emailsSent");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=4)]
        public string emailsViewed {
            get {
                return this.emailsViewedField;
            }
            set {
                this.emailsViewedField = value;
                this.RaisePropertyChanged("emailsViewed");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=5)]
        public string hardBounce {
            get {
                return this.hardBounceField;
            }
            set {
                this.hardBounceField = value;
                this.RaisePropertyChanged("hardBounce");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=6)]
        public string notVisitedUrl {
            get {
                return this.notVisitedUrlField;
            }
            set {
                this.notVisitedUrlField = value;
                this.RaisePropertyChanged("notVisitedUrl");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=7)]
        public string optedOut {
            get {
                return this.optedOutField;
            }
            set {
                this.optedOutField = value;
                this.RaisePropertyChanged("optedOut");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=8)]
        public string softBounce {
            get {
                return this.softBounceField;
            }
            set {
                this.softBounceField = value;
                this.RaisePropertyChanged("softBounce");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=9)]
        public string visitedUrl {
            get {
                return this.visitedUrlField;
            }
            set {
                this.visitedUrlField = value;
                this.RaisePropertyChanged("visitedUrl");
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                this.propertyChanged = ((System.ComponentModel.PropertyChangedEventHandler)(System.Delegate.Combine(this.propertyChanged, value)));
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                this.propertyChanged = ((System.ComponentModel.PropertyChangedEventHandler)(System.Delegate.Remove(this.propertyChanged, value)));
            }
        }
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.propertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3082")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://mailmerge.webservices.garderix.com/xsd")]
    public class SourceListQuery : object, System.ComponentModel.INotifyPropertyChanged {
        
        private CampaignStats campaignStatsField;
        
        private string filterField;
        
        private string pageSizeField;
        
        private string startIdxField;

        private System.ComponentModel.PropertyChangedEventHandler propertyChanged;

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
        public CampaignStats campaignStats {
            get {
                return this.campaignStatsField;
            }
            set {
                this.campaignStatsField = value;
                this.RaisePropertyChanged("campaignStats");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=1)]
        public string filter {
            get {
                return this.filterField;
            }
            set {
                this.filterField = value;
                this.RaisePropertyChanged("filter");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=2)]
        public string pageSize {
            get {
                return this.pageSizeField;
            }
            set {
                this.pageSizeField = value;
                this.RaisePropertyChanged("pageSize");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=3)]
        public string startIdx {
            get {
                return this.startIdxField;
            }
            set {
                this.startIdxField = value;
                this.RaisePropertyChanged("startIdx");
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                this.propertyChanged = ((System.ComponentModel.PropertyChangedEventHandler)(System.Delegate.Combine(this.propertyChanged, value)));
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                this.propertyChanged = ((System.ComponentModel.PropertyChangedEventHandler)(System.Delegate.Remove(this.propertyChanged, value)));
            }
        }
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.propertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getTemplateList", WrapperNamespace="http://mailmerge.webservices.garderix.com", IsWrapped=true)]
    public class getTemplateListRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://mailmerge.webservices.garderix.com", Order=0)]
        public long lUserId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://mailmerge.webservices.garderix.com", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string filter;
        
        public getTemplateListRequest() {
        }
        
        public getTemplateListRequest(long lUserId, string filter) {
            this.lUserId = lUserId;
            this.filter = filter;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getTemplateListResponse", WrapperNamespace="http://mailmerge.webservices.garderix.com", IsWrapped=true)]
    public class getTemplateListResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://mailmerge.webservices.garderix.com", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("return", IsNullable=true)]
        public MailMergeTemplate[] @return;
        
        public getTemplateListResponse() {
        }
        
        public getTemplateListResponse(MailMergeTemplate[] @return) {
            this.@return = @return;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getModuleFieldsValues", WrapperNamespace="http://mailmerge.webservices.garderix.com", IsWrapped=true)]
    public class getModuleFieldsValuesRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://mailmerge.webservices.garderix.com", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string module;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://mailmerge.webservices.garderix.com", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string source;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://mailmerge.webservices.garderix.com", Order=2)]
        public long sourceId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://mailmerge.webservices.garderix.com", Order=3)]
        public long lUserId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://mailmerge.webservices.garderix.com", Order=4)]
        [System.Xml.Serialization.XmlElementAttribute("fieldLabelPaths", IsNullable=true)]
        public string[] fieldLabelPaths;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://mailmerge.webservices.garderix.com", Order=5)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string templateName;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://mailmerge.webservices.garderix.com", Order=6)]
        public bool addContactLog;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://mailmerge.webservices.garderix.com", Order=7)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public SourceListQuery sourceListQuery;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://mailmerge.webservices.garderix.com", Order=8)]
        [System.Xml.Serialization.XmlElementAttribute("contactIds", IsNullable=true)]
        public string[] contactIds;
        
        public getModuleFieldsValuesRequest() {
        }
        
        public getModuleFieldsValuesRequest(string module, string source, long sourceId, long lUserId, string[] fieldLabelPaths, string templateName, bool addContactLog, SourceListQuery sourceListQuery, string[] contactIds) {
            this.module = module;
            this.source = source;
            this.sourceId = sourceId;
            this.lUserId = lUserId;
            this.fieldLabelPaths = fieldLabelPaths;
            this.templateName = templateName;
            this.addContactLog = addContactLog;
            this.sourceListQuery = sourceListQuery;
            this.contactIds = contactIds;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getModuleFieldsValuesResponse", WrapperNamespace="http://mailmerge.webservices.garderix.com", IsWrapped=true)]
    public class getModuleFieldsValuesResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://mailmerge.webservices.garderix.com", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public SourceListContent @return;
        
        public getModuleFieldsValuesResponse() {
        }
        
        public getModuleFieldsValuesResponse(SourceListContent @return) {
            this.@return = @return;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getSourceList", WrapperNamespace="http://mailmerge.webservices.garderix.com", IsWrapped=true)]
    public class getSourceListRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://mailmerge.webservices.garderix.com", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string module;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://mailmerge.webservices.garderix.com", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string source;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://mailmerge.webservices.garderix.com", Order=2)]
        public long lUserId;
        
        public getSourceListRequest() {
        }
        
        public getSourceListRequest(string module, string source, long lUserId) {
            this.module = module;
            this.source = source;
            this.lUserId = lUserId;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getSourceListResponse", WrapperNamespace="http://mailmerge.webservices.garderix.com", IsWrapped=true)]
    public class getSourceListResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://mailmerge.webservices.garderix.com", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("return", IsNullable=true)]
        public string[] @return;
        
        public getSourceListResponse() {
        }
        
        public getSourceListResponse(string[] @return) {
            this.@return = @return;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getModuleFields", WrapperNamespace="http://mailmerge.webservices.garderix.com", IsWrapped=true)]
    public class getModuleFieldsRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://mailmerge.webservices.garderix.com", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string module;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://mailmerge.webservices.garderix.com", Order=1)]
        public long lUserId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://mailmerge.webservices.garderix.com", Order=2)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string filter;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://mailmerge.webservices.garderix.com", Order=3)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string fieldPath;
        
        public getModuleFieldsRequest() {
        }
        
        public getModuleFieldsRequest(string module, long lUserId, string filter, string fieldPath) {
            this.module = module;
            this.lUserId = lUserId;
            this.filter = filter;
            this.fieldPath = fieldPath;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getModuleFieldsResponse", WrapperNamespace="http://mailmerge.webservices.garderix.com", IsWrapped=true)]
    public class getModuleFieldsResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://mailmerge.webservices.garderix.com", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("return", IsNullable=true)]
        public WSModuleField[] @return;
        
        public getModuleFieldsResponse() {
        }
        
        public getModuleFieldsResponse(WSModuleField[] @return) {
            this.@return = @return;
        }
    }
}
