/*
 * Wraps a SOAP mail-merge service so callers get plain results instead of exceptions. login calls
 * the service with the raw user name and password, then stores the encrypted credentials, the user
 * id and the fetch size in the shared Properties singleton. Every other call goes through
 * getService, which builds a new client from those stored credentials, so those calls rely on an
 * earlier login having stored them. Each call opens its own client, forwards its arguments
 * unchanged and closes the client in a finally block through cleanup. Any exception is logged and
 * turned into null or false.
 */
using System;
using MailMergePlugin.MailMergeServiceReference;
using System.ServiceModel;

namespace MailMergePlugin.classes
{
    /// <summary>
    /// Instances keep no fields of their own, so any instance serves equally; the only state the
    /// methods share is the Properties singleton.
    /// </summary>
    public class SoapAccess
    {
        /// <summary>
        /// Names the endpoint configuration that every client is built from; it is a public,
        /// non-readonly static, so a reassignment affects every later call from any instance.
        /// </summary>
        public static string MAIL_MERGE_SERVICE_END_POINT = "MailMergeServiceHttpsSoap12Endpoint";

        /// <summary>
        /// Returns the service's LoginInfo, or null when the call or the storing of its results
        /// throws.
        /// </summary>
        public LoginInfo login(string userName, string password, string officeVersion, string officePluginVersion)
        {
            LoginInfo loginInfo = null;
            MailMergeServicePortTypeClient mailMergeService = null;
            try
            {
                // Built directly rather than through getService, because the credentials
                // getService reads are only written further down, after this call succeeds.
                mailMergeService = new MailMergeServicePortTypeClient(MAIL_MERGE_SERVICE_END_POINT);
                mailMergeService.ClientCredentials.UserName.UserName = userName;
                mailMergeService.ClientCredentials.UserName.Password = password;

                LoginInfo login = new LoginInfo();
                login.userName = userName;
                login.password = password;
                login.officeVersion = officeVersion;
                login.officePluginVersion = officePluginVersion;
                // The credentials travel twice: as client credentials on the channel and inside
                // the LoginInfo message body.
                loginInfo = mailMergeService.login( login );


                Properties props = Properties.Instance;
                // Stored encrypted; getService decrypts them again for every later call.
                props.setUserName(CommonUtil.encrypt(userName));
                props.setPassword(CommonUtil.encrypt(password));
                // If the service returns null, reading userId throws here, the catch logs it, and
                // the method returns null with only the two credential properties updated.
                props.setUserId( loginInfo.userId );
                props.setFetchSize( loginInfo.fetchSize );
            }
            catch (Exception e)
            {
                // The exception is swallowed, so callers learn of failure only through a null
                // return.
                Logger.log("Login: " + e.Message); 
            }
            finally 
            {
                // Runs on both success and failure, so the client is closed even when login
                // throws.
                cleanup( ref mailMergeService );
            }
            return loginInfo;
        }

        #region services from here

        /// <summary>
        /// Each service method below follows one pattern: new client, one forwarded call, log and
        /// return null or false on any exception, close in finally. A null result can therefore
        /// mean either a failure or a null sent back by the service.
        /// </summary>
        public WSModuleField[] getModuleFields(string module, long userId, string filter, string fieldPath)
        {
            MailMergeServicePortTypeClient mailMergeService = null;
            try
            {
                mailMergeService = getService(MAIL_MERGE_SERVICE_END_POINT);
                return  mailMergeService.getModuleFields(module, userId, filter, fieldPath);
            }
            catch (Exception e)
            {
                Logger.log("getModuleFields: " + e.Message);
                return null;
            }
            finally
            {
                cleanup( ref mailMergeService );
            }
        }

        /// <summary>
        /// Returns the service's module key-value pairs for the user, or null on failure.
        /// </summary>
        public KeyValue[] getModules(long userId)
        {
            MailMergeServicePortTypeClient mailMergeService = null;
            try
            {
                mailMergeService = getService(MAIL_MERGE_SERVICE_END_POINT);
                return mailMergeService.getModules(userId);
            }
            catch (Exception e)
            {
                Logger.log("getModules: " + e.Message);
                return null;
            }
            finally
            {
                cleanup(ref mailMergeService);
            }
        }

        /// <summary>
        /// All nine arguments reach the service unchanged; nothing is checked or defaulted here.
        /// </summary>
        public SourceListContent getModuleFieldsValues(string module, string source, long sourceId,
            long userId, string [] fieldLabelPaths, string templateName, bool addContactLog,
            SourceListQuery sourceListQuery, string[] selectedSourceContentList)
        {
            MailMergeServicePortTypeClient mailMergeService = null;
            try
            {
                mailMergeService = getService(MAIL_MERGE_SERVICE_END_POINT);
                return mailMergeService.getModuleFieldsValues(module, source, sourceId, userId, 
                        fieldLabelPaths, templateName, addContactLog, sourceListQuery, selectedSourceContentList);
            }
            catch (Exception e)
            {
                // Note that the log label differs from the method name, so search logs for this
                // text rather than for getModuleFieldsValues.
                Logger.log("getModuleFieldsValuesByContactIds: " + e.Message);
                return null;
            }
            finally
            {
                cleanup(ref mailMergeService);
            }
        } 

        public string[] getSourceList(string module,  string source, long userId)
        {
            MailMergeServicePortTypeClient mailMergeService = null;
            try
            {
                mailMergeService = getService(MAIL_MERGE_SERVICE_END_POINT);
                return mailMergeService.getSourceList(module, source, userId);
            }
            catch (Exception e)
            {
                Logger.log("getSourceList: " + e.Message);
                return null;
            }
            finally
            {
                cleanup(ref mailMergeService);
            }
        } 


        public SourceListContent getSourceListContent(string module, string source, long sourceId, long userId,
                                                        SourceListQuery sourceListQuery)
        {
            MailMergeServicePortTypeClient mailMergeService = null;
            try
            {
                mailMergeService = getService(MAIL_MERGE_SERVICE_END_POINT);
                return mailMergeService.getSourceListContent(
                    module, source, sourceId, userId, sourceListQuery);
            }
            catch (Exception e)
            {
                Logger.log("getSourceListContent: " + e.Message);
                return null;
            }
            finally
            {
                cleanup(ref mailMergeService);
            }
        }

        /// <summary>
        /// False covers both a refusal by the service and any exception, so the two cannot be told
        /// apart here.
        /// </summary>
        public bool saveMailMergeTemplate(byte[] byteArray, string module, string fileName, string description, long userId)
        {
            MailMergeServicePortTypeClient mailMergeService = null;
            try
            {
                mailMergeService = getService(MAIL_MERGE_SERVICE_END_POINT);
                return mailMergeService.saveMailMergeTemplate(
                           byteArray, module, fileName, description, userId);
            }
            catch (Exception e)
            {
                Logger.log("saveTemplate: " + e.Message);
                return false;
            }
            finally
            {
                cleanup(ref mailMergeService);
            }
        }

        /// <summary>
        /// As with saving, false means either the service declined or the call threw.
        /// </summary>
        public bool deleteTemplate(string fileName, long userId)
        {
            MailMergeServicePortTypeClient mailMergeService = null;
            try
            {
                mailMergeService = getService(MAIL_MERGE_SERVICE_END_POINT);
                return mailMergeService.deleteTemplate(
                           fileName, userId);
            }
            catch (Exception e)
            {
                Logger.log("deleteTemplate: " + e.Message);
                return false;
            }
            finally
            {
                cleanup(ref mailMergeService);
            }
        }

        public MailMergeServiceReference.MailMergeTemplate getTemplateInfoByName(string templateName, long userId)

        {
           MailMergeServicePortTypeClient mailMergeService = null;
            try
            {
                mailMergeService = getService(MAIL_MERGE_SERVICE_END_POINT);
                return mailMergeService.getTemplateInfoByName(
                    templateName, userId);
            }
            catch (Exception e)
            {
                Logger.log("getTemplateInfoByName: " + e.Message);
                return null;
            }
            finally
            {
                cleanup(ref mailMergeService);
            }
        }

        /// <summary>
        /// Returns the template document's raw bytes by name, or null on failure.
        /// </summary>
        public byte[] getTemplateDocContentByName(string templateName, long userId)
        {
            MailMergeServicePortTypeClient mailMergeService = null;
            try
            {
                mailMergeService = getService(MAIL_MERGE_SERVICE_END_POINT);
                return mailMergeService.getTemplateDocContentByName(
                    templateName, userId);
            }
            catch (Exception e)
            {
                Logger.log("getTemplateDocContentByName: " + e.Message);
                return null;
            }
            finally
            {
                cleanup(ref mailMergeService);
            }
        }
        /// <summary>
        /// Same as the by-name lookup but keyed by template id.
        /// </summary>
        public byte[] getTemplateDocContentById(long templateId, long userId)
        {
            MailMergeServicePortTypeClient mailMergeService = null;
            try
            {
                mailMergeService = getService(MAIL_MERGE_SERVICE_END_POINT);
                return mailMergeService.getTemplateDocContentById(
                    templateId, userId);
            }
            catch (Exception e)
            {
                Logger.log("getTemplateDocContentById: " + e.Message);
                return null;
            }
            finally
            {
                cleanup(ref mailMergeService);
            }
        }
        /// <summary>
        /// The filter string is passed straight to the service; any matching happens there.
        /// </summary>
        public MailMergeServiceReference.MailMergeTemplate[] getTemplateList(long userId, string filter)
        {
            MailMergeServicePortTypeClient mailMergeService = null;
            try
            {
                mailMergeService = getService(MAIL_MERGE_SERVICE_END_POINT);

                return mailMergeService.getTemplateList(userId, filter);
            }
            catch (Exception e)
            {
                Logger.log("getTemplateList: " + e.Message);
                return null;
            }
            finally
            {
                cleanup(ref mailMergeService);
            }
        }

        /// <summary>
        /// Forwards to the service's sendFeedbackEmail operation and returns its result, or false
        /// on an exception.
        /// </summary>
        public bool sendFeedback(long userId, string content)
        {
            MailMergeServicePortTypeClient mailMergeService = null;
            try
            {
                mailMergeService = getService(MAIL_MERGE_SERVICE_END_POINT);
                return mailMergeService.sendFeedbackEmail(userId, content);
            }
            catch (Exception e)
            {
                Logger.log("sendFeedback: " + e.Message);
                return false;
            }
            finally
            {
                cleanup(ref mailMergeService);
            }
        }
        #endregion


        #region private methods

        /// <summary>
        /// Builds a ready client for one call: the given endpoint name, a one-minute receive
        /// timeout and the credentials login stored.
        /// </summary>
        private MailMergeServicePortTypeClient getService(String endPoint)
        {
            MailMergeServicePortTypeClient mailMergeService = new MailMergeServicePortTypeClient(endPoint);
            // Set on this client's binding after construction, so only clients made here get it;
            // the login client keeps whatever its configuration sets.
            mailMergeService.Endpoint.Binding.ReceiveTimeout = TimeSpan.FromMinutes(1);

            Properties props = Properties.Instance;
            // Decryption reverses the CommonUtil.encrypt calls made in login.
            mailMergeService.ClientCredentials.UserName.UserName = CommonUtil.decrypt(props.getUserName());
            mailMergeService.ClientCredentials.UserName.Password = CommonUtil.decrypt(props.getPassword());
            return mailMergeService;
        }

        /// <summary>
        /// Shuts down a client after one call; a null client, as when construction threw, is
        /// skipped.
        /// </summary>
        private void cleanup(ref MailMergeServicePortTypeClient mailMergeService)
        {
            if (mailMergeService != null)
            {
                try
                {
                    // The factory and the client are closed in separate try blocks, so a failure
                    // closing the first still lets the second be closed or aborted.
                    mailMergeService.ChannelFactory.Close();
                }
                catch (Exception e)
                {
                    Logger.log("cleanup:ChannelFactory " + e.Message); 
                }
                try
                {
                    mailMergeService.Close();
                }
                catch (Exception e)
                {
                    // A faulted client cannot be closed; aborting it releases its channel.
                    Logger.log("cleanup:mailMergeService " + e.Message); 
                    mailMergeService.Abort();
                }
            }
        }

        #endregion
    }
}
