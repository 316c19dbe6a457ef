namespace MailMergePlugin.MailMergeServiceReference {
    using System.Xml.Serialization;
    using System.Diagnostics;
    using System.ServiceModel;
    using System.CodeDom.Compiler;
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="saveMailMergeTemplate", WrapperNamespace="http://mailmerge.webservices.garderix.com", IsWrapped=true)]
    public class saveMailMergeTemplateRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://mailmerge.webservices.garderix.com", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary", IsNullable=true)]
        public byte[] data;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://mailmerge.webservices.garderix.com", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string module;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://mailmerge.webservices.garderix.com", Order=2)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string templateName;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://mailmerge.webservices.garderix.com", Order=3)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string description;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://mailmerge.webservices.garderix.com", Order=4)]
        public long lUserId;
        
        public saveMailMergeTemplateRequest() {
        }
        
        public saveMailMergeTemplateRequest(byte[] data, string module, string templateName, string description, long lUserId) {
            this.data = data;
            this.module = module;
            this.templateName = templateName;
            this.description = description;
            this.lUserId = lUserId;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="saveMailMergeTemplateResponse", WrapperNamespace="http://mailmerge.webservices.garderix.com", IsWrapped=true)]
    public class saveMailMergeTemplateResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://mailmerge.webservices.garderix.com", Order=0)]
        public bool @return;
        
        public saveMailMergeTemplateResponse() {
        }
        
        public saveMailMergeTemplateResponse(bool @return) {
            this.@return = @return;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getTemplateDocContentByName", WrapperNamespace="http://mailmerge.webservices.garderix.com", IsWrapped=true)]
    public class getTemplateDocContentByNameRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://mailmerge.webservices.garderix.com", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string templateName;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://mailmerge.webservices.garderix.com", Order=1)]
        public long lUserId;
        
        public getTemplateDocContentByNameRequest() {
        }
        
        public getTemplateDocContentByNameRequest(string templateName, long lUserId) {
            this.templateName = templateName;
            this.lUserId = lUserId;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getTemplateDocContentByNameResponse", WrapperNamespace="http://mailmerge.webservices.garderix.com", IsWrapped=true)]
    public class getTemplateDocContentByNameResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://mailmerge.webservices.garderix.com", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary", IsNullable=true)]
        public byte[] @return;
        
        public getTemplateDocContentByNameResponse() {
        }
        
        public getTemplateDocContentByNameResponse(byte[] @return) {
            this.@return = @return;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="login", WrapperNamespace="http://mailmerge.webservices.garderix.com", IsWrapped=true)]
    public class loginRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://mailmerge.webservices.garderix.com", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public LoginInfo loginInfo;
        
        public loginRequest() {
        }
        
        public loginRequest(LoginInfo loginInfo) {
            this.loginInfo = loginInfo;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="loginResponse", WrapperNamespace="http://mailmerge.webservices.garderix.com", IsWrapped=true)]
    public class loginResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://mailmerge.webservices.garderix.com", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public LoginInfo @return;
        
        public loginResponse() {
        }
        
        public loginResponse(LoginInfo @return) {
            this.@return = @return;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getTemplateInfoByName", WrapperNamespace="http://mailmerge.webservices.garderix.com", IsWrapped=true)]
    public class getTemplateInfoByNameRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://mailmerge.webservices.garderix.com", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string templateName;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://mailmerge.webservices.garderix.com", Order=1)]
        public long lUserId;
        
        public getTemplateInfoByNameRequest() {
        }
        
        public getTemplateInfoByNameRequest(string templateName, long lUserId) {
            this.templateName = templateName;
            this.lUserId = lUserId;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getTemplateInfoByNameResponse", WrapperNamespace="http://mailmerge.webservices.garderix.com", IsWrapped=true)]
    public class getTemplateInfoByNameResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://mailmerge.webservices.garderix.com", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public MailMergeTemplate @return;
        
        public getTemplateInfoByNameResponse() {
        }
        
        public getTemplateInfoByNameResponse(MailMergeTemplate @return) {
            this.@return = @return;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getTemplateDocContentById", WrapperNamespace="http://mailmerge.webservices.garderix.com", IsWrapped=true)]
    public class getTemplateDocContentByIdRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://mailmerge.webservices.garderix.com", Order=0)]
        public long templateId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://mailmerge.webservices.garderix.com", Order=1)]
        public long lUserId;
        
        public getTemplateDocContentByIdRequest() {
        }
        
        public getTemplateDocContentByIdRequest(long templateId, long lUserId) {
            this.templateId = templateId;
            this.lUserId = lUserId;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getTemplateDocContentByIdResponse", WrapperNamespace="http://mailmerge.webservices.garderix.com", IsWrapped=true)]
    public class getTemplateDocContentByIdResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://mailmerge.webservices.garderix.com", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary", IsNullable=true)]
        public byte[] @return;
        
        public getTemplateDocContentByIdResponse() {
        }
        
        public getTemplateDocContentByIdResponse(byte[] @return) {
            this.@return = @return;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getModules", WrapperNamespace="http://mailmerge.webservices.garderix.com", IsWrapped=true)]
    public class getModulesRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://mailmerge.webservices.garderix.com", Order=0)]
        public long lUserId;
        
        public getModulesRequest() {
        }
        
        public getModulesRequest(long lUserId) {
            this.lUserId = lUserId;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getModulesResponse", WrapperNamespace="http://mailmerge.webservices.garderix.com", IsWrapped=true)]
    public class getModulesResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://mailmerge.webservices.garderix.com", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("return", IsNullable=true)]
        public KeyValue[] @return;
        
        public getModulesResponse() {
        }
        
        public getModulesResponse(KeyValue[] @return) {
            this.@return = @return;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getSourceListContent", WrapperNamespace="http://mailmerge.webservices.garderix.com", IsWrapped=true)]
    public class getSourceListContentRequest {
        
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
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public SourceListQuery sourceListQuery;
        
        public getSourceListContentRequest() {
        }
        
        public getSourceListContentRequest(string module, string source, long sourceId, long lUserId, SourceListQuery sourceListQuery) {
            this.module = module;
            this.source = source;
            this.sourceId = sourceId;
            this.lUserId = lUserId;
            this.sourceListQuery = sourceListQuery;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getSourceListContentResponse", WrapperNamespace="http://mailmerge.webservices.garderix.com", IsWrapped=true)]
    public class getSourceListContentResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://mailmerge.webservices.garderix.com", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public SourceListContent @return;
        
        public getSourceListContentResponse() {
        }
        
        public getSourceListContentResponse(SourceListContent @return) {
            this.@return = @return;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="sendFeedbackEmail", WrapperNamespace="http://mailmerge.webservices.garderix.com", IsWrapped=true)]
    public class sendFeedbackEmailRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://mailmerge.webservices.garderix.com", Order=0)]
        public long lUserId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://mailmerge.webservices.garderix.com", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string content;
        
        public sendFeedbackEmailRequest() {
        }
        
        public sendFeedbackEmailRequest(long lUserId, string content) {
            this.lUserId = lUserId;
            this.content = content;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="sendFeedbackEmailResponse", WrapperNamespace="http://mailmerge.webservices.garderix.com", IsWrapped=true)]
    public class sendFeedbackEmailResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://mailmerge.webservices.garderix.com", Order=0)]
        public bool @return;
        
        public sendFeedbackEmailResponse() {
        }
        
        public sendFeedbackEmailResponse(bool @return) {
            this.@return = @return;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="deleteTemplate", WrapperNamespace="http://mailmerge.webservices.garderix.com", IsWrapped=true)]
    public class deleteTemplateRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://mailmerge.webservices.garderix.com", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string templateName;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://mailmerge.webservices.garderix.com", Order=1)]
        public long lUserId;
        
        public deleteTemplateRequest() {
        }
        
        public deleteTemplateRequest(string templateName, long lUserId) {
            this.templateName = templateName;
            this.lUserId = lUserId;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="deleteTemplateResponse", WrapperNamespace="http://mailmerge.webservices.garderix.com", IsWrapped=true)]
    public class deleteTemplateResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://mailmerge.webservices.garderix.com", Order=0)]
        public bool @return;
        
        public deleteTemplateResponse() {
        }
        
        public deleteTemplateResponse(bool @return) {
            this.@return = @return;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class MailMergeServicePortTypeClient : System.ServiceModel.ClientBase<MailMergeServicePortType>, MailMergeServicePortType {
        
        public MailMergeServicePortTypeClient() {
        }
        
        public MailMergeServicePortTypeClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public MailMergeServicePortTypeClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public MailMergeServicePortTypeClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public MailMergeServicePortTypeClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        getTemplateListResponse MailMergeServicePortType.getTemplateList(getTemplateListRequest request) {
            return base.Channel.getTemplateList(request);
        }
        
        public MailMergeTemplate[] getTemplateList(long lUserId, string filter) {
            getTemplateListRequest inValue = new getTemplateListRequest();
            inValue.lUserId = lUserId;
            inValue.filter = filter;
            getTemplateListResponse retVal = ((MailMergeServicePortType)(this)).getTemplateList(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        getModuleFieldsValuesResponse MailMergeServicePortType.getModuleFieldsValues(getModuleFieldsValuesRequest request) {
            return base.Channel.getModuleFieldsValues(request);
        }
        
        public SourceListContent getModuleFieldsValues(string module, string source, long sourceId, long lUserId, string[] fieldLabelPaths, string templateName, bool addContactLog, SourceListQuery sourceListQuery, string[] contactIds) {
            getModuleFieldsValuesRequest inValue = new getModuleFieldsValuesRequest();
            inValue.module = module;
            inValue.source = source;
            inValue.sourceId = sourceId;
            inValue.lUserId = lUserId;
            inValue.fieldLabelPaths = fieldLabelPaths;
            inValue.templateName = templateName;
            inValue.addContactLog = addContactLog;
            inValue.sourceListQuery = sourceListQuery;
            inValue.contactIds = contactIds;
            getModuleFieldsValuesResponse retVal = ((MailMergeServicePortType)(this)).getModuleFieldsValues(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        getSourceListResponse MailMergeServicePortType.getSourceList(getSourceListRequest request) {
            return base.Channel.getSourceList(request);
        }
        
        public string[] getSourceList(string module, string source, long lUserId) {
            getSourceListRequest inValue = new getSourceListRequest();
            inValue.module = module;
            inValue.source = source;
            inValue.lUserId = lUserId;
            getSourceListResponse retVal = ((MailMergeServicePortType)(this)).getSourceList(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        getModuleFieldsResponse MailMergeServicePortType.getModuleFields(getModuleFieldsRequest request) {
            return base.Channel.getModuleFields(request);
        }
        
        public WSModuleField[] getModuleFields(string module, long lUserId, string filter, string fieldPath) {
            getModuleFieldsRequest inValue = new getModuleFieldsRequest();
            inValue.module = module;
            inValue.lUserId = lUserId;
            inValue.filter = filter;
            inValue.fieldPath = fieldPath;
            getModuleFieldsResponse retVal = ((MailMergeServicePortType)(this)).getModuleFields(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        saveMailMergeTemplateResponse MailMergeServicePortType.saveMailMergeTemplate(saveMailMergeTemplateRequest request) {
            return base.Channel.saveMailMergeTemplate(request);
        }
        
        public bool saveMailMergeTemplate(byte[] data, string module, string templateName, string description, long lUserId) {
            saveMailMergeTemplateRequest inValue = new saveMailMergeTemplateRequest();
            inValue.data = data;
            inValue.module = module;
            inValue.templateName = templateName;
            inValue.description = description;
            inValue.lUserId = lUserId;
            saveMailMergeTemplateResponse retVal = ((MailMergeServicePortType)(this)).saveMailMergeTemplate(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        getTemplateDocContentByNameResponse MailMergeServicePortType.getTemplateDocContentByName(getTemplateDocContentByNameRequest request) {
            return base.Channel.getTemplateDocContentByName(request);
        }
        
        public byte[] getTemplateDocContentByName(string templateName, long lUserId) {
            getTemplateDocContentByNameRequest inValue = new getTemplateDocContentByNameRequest();
            inValue.templateName = templateName;
            inValue.lUserId = lUserId;
            getTemplateDocContentByNameResponse retVal = ((MailMergeServicePortType)(this)).getTemplateDocContentByName(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        loginResponse MailMergeServicePortType.login(loginRequest request) {
            return base.Channel.login(request);
        }
        
        public LoginInfo login(LoginInfo loginInfo) {
            loginRequest inValue = new loginRequest();
            inValue.loginInfo = loginInfo;
            loginResponse retVal = ((MailMergeServicePortType)(this)).login(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        getTemplateInfoByNameResponse MailMergeServicePortType.getTemplateInfoByName(getTemplateInfoByNameRequest request) {
            return base.Channel.getTemplateInfoByName(request);
        }
        
        public MailMergeTemplate getTemplateInfoByName(string templateName, long lUserId) {
            getTemplateInfoByNameRequest inValue = new getTemplateInfoByNameRequest();
            inValue.templateName = templateName;
            inValue.lUserId = lUserId;
            getTemplateInfoByNameResponse retVal = ((MailMergeServicePortType)(this)).getTemplateInfoByName(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        getTemplateDocContentByIdResponse MailMergeServicePortType.getTemplateDocContentById(getTemplateDocContentByIdRequest request) {
            return base.Channel.getTemplateDocContentById(request);
        }
        
        public byte[] getTemplateDocContentById(long templateId, long lUserId) {
            getTemplateDocContentByIdRequest inValue = new getTemplateDocContentByIdRequest();
            inValue.templateId = templateId;
            inValue.lUserId = lUserId;
            getTemplateDocContentByIdResponse retVal = ((MailMergeServicePortType)(this)).getTemplateDocContentById(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        getModulesResponse MailMergeServicePortType.getModules(getModulesRequest request) {
            return base.Channel.getModules(request);
        }
        
        public KeyValue[] getModules(long lUserId) {
            getModulesRequest inValue = new getModulesRequest();
            inValue.lUserId = lUserId;
            getModulesResponse retVal = ((MailMergeServicePortType)(this)).getModules(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        getSourceListContentResponse MailMergeServicePortType.getSourceListContent(getSourceListContentRequest request) {
            return base.Channel.getSourceListContent(request);
        }
        
        public SourceListContent getSourceListContent(string module, string source, long sourceId, long lUserId, SourceListQuery sourceListQuery) {
            getSourceListContentRequest inValue = new getSourceListContentRequest();
            inValue.module = module;
            inValue.source = source;
            inValue.sourceId = sourceId;
            inValue.lUserId = lUserId;
            inValue.sourceListQuery = sourceListQuery;
            getSourceListContentResponse retVal = ((MailMergeServicePortType)(this)).getSourceListContent(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        sendFeedbackEmailResponse MailMergeServicePortType.sendFeedbackEmail(sendFeedbackEmailRequest request) {
            return base.Channel.sendFeedbackEmail(request);
        }
        
        public bool sendFeedbackEmail(long lUserId, string content) {
            sendFeedbackEmailRequest inValue = new sendFeedbackEmailRequest();
            inValue.lUserId = lUserId;
            inValue.content = content;
            sendFeedbackEmailResponse retVal = ((MailMergeServicePortType)(this)).sendFeedbackEmail(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        deleteTemplateResponse MailMergeServicePortType.deleteTemplate(deleteTemplateRequest request) {
            return base.Channel.deleteTemplate(request);
        }
        
        public bool deleteTemplate(string templateName, long lUserId) {
            deleteTemplateRequest inValue = new deleteTemplateRequest();
            inValue.templateName = templateName;
            inValue.lUserId = lUserId;
            deleteTemplateResponse retVal = ((MailMergeServicePortType)(this)).deleteTemplate(inValue);
            return retVal.@return;
        }
    }
}
