/*
 * Holds one template's id, name, type and description through get/set pairs with no validation.
 * ToString returns the name, so turning the object into text yields the template name.
 */
using System;

namespace MailMergePlugin.classes
{
    class MailMergeTemplate
    {

        /// <summary>
        /// Defaults to 0 until setId is called.
        /// </summary>
        private long id;
        private String templateName;
        private String type;
        private String description;

        // mandatory overrides...
        public override String ToString()
        {
            // Returns null when setTemplateName has not been called.
            return templateName;
        }

        ///
        /// getters and setters...
        /// 

        public long getId()
        {
            return id;
        }

        public void setId(long inId)
        {
            id = inId;
        }

        public String getTemplateName()
        {
            return templateName;
        }

        public void setTemplateName(String inTemplateName)
        {
            templateName = inTemplateName;
        }

        public String getType()
        {
            return type;
        }

        public void setType(String inType)
        {
            type = inType;
        }

        public String getDescription()
        {
            return description;
        }

        public void setDescription(String inDescription)
        {
            description = inDescription;
        }

    }

}
