/*
 * Holds the signed-in user's id, name, password, fetch size and redirect action in one shared
 * object reached through Instance, with a get and a set method for each value.
 */
namespace MailMergePlugin.classes
{
    /// <summary>
    /// The signed-in user's settings, held in memory for the add-in's life.
    /// </summary>
    public class Properties
    {
        /// <summary>
        /// Created when the class is first used; the private constructor keeps it the only
        /// instance.
        /// </summary>
        private static readonly Properties instance = new Properties();

        /// <summary>
        /// Until set, userId and fetchSize read as 0 and the three strings as null.
        /// </summary>
        private long userId;
        private string userName;
        private string password;
        private int fetchSize;
        private string redirectAction;

        private Properties()
        {
        }

        public static Properties Instance
        {
            get { return instance; }
        }

        public long getUserId()
        {
            return userId;
        }

        public void setUserId(long inUserId)
        {
            userId = inUserId;
        }

        public string getUserName()
        {
            return userName;
        }

        public void setUserName(string inUserName)
        {
            userName = inUserName;
        }

        public string getPassword()
        {
            return password;
        }

        public void setPassword(string inPassword)
        {
            password = inPassword;
        }

        public int getFetchSize()
        {
            return fetchSize;
        }

        public void setFetchSize(int inFetchSize)
        {
            fetchSize = inFetchSize;
        }

        public string getRedirectAction()
        {
            return redirectAction;
        }

        public void setRedirectAction(string inRedirectAction)
        {
            redirectAction = inRedirectAction;
        }
    }
}
