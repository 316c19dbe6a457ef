namespace MailMergePlugin.MailMergeServiceReference {
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://mailmerge.webservices.garderix.com", ConfigurationName="MailMergeServiceReference.MailMergeServicePortType")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    public interface MailMergeServicePortType {
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.OperationContractAttribute(Action="urn:getTemplateList", ReplyAction="urn:getTemplateListResponse")]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        MailMergePlugin.MailMergeServiceReference.getTemplateListResponse getTemplateList(MailMergePlugin.MailMergeServiceReference.getTemplateListRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:getModuleFieldsValues", ReplyAction="urn:getModuleFieldsValuesResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        MailMergePlugin.MailMergeServiceReference.getModuleFieldsValuesResponse getModuleFieldsValues(MailMergePlugin.MailMergeServiceReference.getModuleFieldsValuesRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:getSourceList", ReplyAction="urn:getSourceListResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        MailMergePlugin.MailMergeServiceReference.getSourceListResponse getSourceList(MailMergePlugin.MailMergeServiceReference.getSourceListRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:getModuleFields", ReplyAction="urn:getModuleFieldsResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        MailMergePlugin.MailMergeServiceReference.getModuleFieldsResponse getModuleFields(MailMergePlugin.MailMergeServiceReference.getModuleFieldsRequest request);
        
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.OperationContractAttribute(Action="urn:saveMailMergeTemplate", ReplyAction="urn:saveMailMergeTemplateResponse")]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        MailMergePlugin.MailMergeServiceReference.saveMailMergeTemplateResponse saveMailMergeTemplate(MailMergePlugin.MailMergeServiceReference.saveMailMergeTemplateRequest request);
        
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.OperationContractAttribute(Action="urn:getTemplateDocContentByName", ReplyAction="urn:getTemplateDocContentByNameResponse")]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        MailMergePlugin.MailMergeServiceReference.getTemplateDocContentByNameResponse getTemplateDocContentByName(MailMergePlugin.MailMergeServiceReference.getTemplateDocContentByNameRequest request);
        
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.OperationContractAttribute(Action="urn:login", ReplyAction="urn:loginResponse")]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        MailMergePlugin.MailMergeServiceReference.loginResponse login(MailMergePlugin.MailMergeServiceReference.loginRequest request);
        
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.OperationContractAttribute(Action="urn:getTemplateInfoByName", ReplyAction="urn:getTemplateInfoByNameResponse")]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        MailMergePlugin.MailMergeServiceReference.getTemplateInfoByNameResponse getTemplateInfoByName(MailMergePlugin.MailMergeServiceReference.getTemplateInfoByNameRequest request);
        
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.OperationContractAttribute(Action="urn:getTemplateDocContentById", ReplyAction="urn:getTemplateDocContentByIdResponse")]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        MailMergePlugin.MailMergeServiceReference.getTemplateDocContentByIdResponse getTemplateDocContentById(MailMergePlugin.MailMergeServiceReference.getTemplateDocContentByIdRequest request);
        
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.OperationContractAttribute(Action="urn:getModules", ReplyAction="urn:getModulesResponse")]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        MailMergePlugin.MailMergeServiceReference.getModulesResponse getModules(MailMergePlugin.MailMergeServiceReference.getModulesRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:getSourceListContent", ReplyAction="urn:getSourceListContentResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        MailMergePlugin.MailMergeServiceReference.getSourceListContentResponse getSourceListContent(MailMergePlugin.MailMergeServiceReference.getSourceListContentRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:sendFeedbackEmail", ReplyAction="urn:sendFeedbackEmailResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        MailMergePlugin.MailMergeServiceReference.sendFeedbackEmailResponse sendFeedbackEmail(MailMergePlugin.MailMergeServiceReference.sendFeedbackEmailRequest request);
        
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.OperationContractAttribute(Action="urn:deleteTemplate", ReplyAction="urn:deleteTemplateResponse")]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        MailMergePlugin.MailMergeServiceReference.deleteTemplateResponse deleteTemplate(MailMergePlugin.MailMergeServiceReference.deleteTemplateRequest request);
    }
}
