using System;
using System.Xml;
using System.Threading;
using System.Windows.Forms;

namespace WinInstallStart
{
    /// <summary>
    /// Holds the language XML in memory; every lookup reads that loaded document.
    /// </summary>
    class XMLUtility
    {

        private XmlDocument languageXMLDoc;


        /// <summary>
        /// Used as-is by the parameterless constructor.
        /// </summary>
        String LanguageXMLFileLocation = @".\conf\language.xml";
        readonly string defaultLocale = "English";



        public XMLUtility()
        {
            LoadLanguages();
        }


        public XMLUtility(String LanguageXMLFileLocation)
        {
            this.LanguageXMLFileLocation = LanguageXMLFileLocation;
            LoadLanguages();
        }

        /**
         * Loads the XML document into memory
         */
        private void LoadLanguages()
        {
            try
            {
                languageXMLDoc = new XmlDocument();

                // Any load error is rethrown with the path appended. The original exception's text
                // is in the message, but it is not kept as the inner exception.
                languageXMLDoc.Load(LanguageXMLFileLocation);

                // Always a Root tag in the xmlDoc
                languageXMLDoc.GetElementsByTagName("LANGUAGE");
            }

            catch (Exception e)
            {
                throw new Exception(e + "Could not open " + this.LanguageXMLFileLocation);
            }

        }



        /*
         * Returns tthe Language Root Node matching <param>language</param>
         */
        public XmlNode getLangageRootNode(String language)
        {
            if (language == null)
                return null;

            int counter;
            XmlNodeList languageRootNodeList = languageXMLDoc.GetElementsByTagName("LANGUAGE");

            // Compares the "name" attribute exactly and case-sensitively, and the first match
            // wins. A LANGUAGE element without "name" makes GetNamedItem return null, and
            // InnerText then throws.
            for (counter = 0; counter < languageRootNodeList.Count; counter++)
            {
                // contains the LANGUAGE tag and the attribute name
                XmlNode nameAttribute = languageRootNodeList[counter].Attributes.GetNamedItem("name");

                // locate the node with the tagged
                if (nameAttribute.InnerText == language)
                {
                    return languageRootNodeList[counter];
                }
            }
            return null;
        }


        /*
       * Returns a string conatining the ID of the current locale
       * A default is returned if the language is not in the XML file 
       */
        public String getCurrentLocale()
        {
            // Reads CurrentCulture, not CurrentUICulture. For example, "Japanese (Japan)"
            // lowercases to "japanese (japan)" and yields "Japanese". The returned names must
            // equal the "name" attributes in language.xml.
            String language = Thread.CurrentThread.CurrentCulture.EnglishName;

            if (language == null || language.Length == 0)
                return defaultLocale;

            language = language.ToLower();

            if (language.Contains("japanese"))
                return "Japanese";

            else if (language.Contains("spanish"))
                return "Spanish";

            else
                return defaultLocale;
        }




        /**
         *  Gets the next sibling XmlNode from the passed root node  
         *  with same attribute type and attribute value
         */
        public XmlNode getSiblingNodeOnAttribute(XmlNode node, String attrKey, String attr)
        {

            // Scans node and its following siblings. A node lacking attrKey, or without attributes at
            // all such as a comment, throws. If nothing matches, the search repeats in the English
            // list. If English itself is absent, getLangageRootNode returns null and FirstChild
            // throws.
            if (node == null)
                return null;
            try
            {
                do
                {
                    string xmlValue = node.Attributes.GetNamedItem(attrKey).Value;

                    if (xmlValue != null && xmlValue == attr)
                    {
                        return node;
                    }
                    node = node.NextSibling;
                } while (node != null);
            }
            catch (Exception e)
            {
                throw e;
            }

            // cant find the attribute in this language see if it's in the default one.
            return getDefaultAttribute(getLangageRootNode(defaultLocale).FirstChild.FirstChild, attrKey, attr);


        }

        /**
        *  Gets the next sibling XmlNode from the passed root node  
        *  with same attribute type and attribute value for the default language. 
        */
        public XmlNode getDefaultAttribute(XmlNode node, string attrKey, string attr)
        {

            // Same scan with no further fallback, so it returns null when the key is missing.
            // Errors are shown in a message box before being rethrown.
            if (node == null)
                return null;

            try
            {
                do
                {

                    string xmlValue = node.Attributes.GetNamedItem(attrKey).Value;
                    if (xmlValue != null && xmlValue == attr)
                    {
                        return node;
                    }
                    node = node.NextSibling;
                } while (node != null);
            }
            catch (Exception e)
            {
                MessageBox.Show(e.ToString());
                throw e;
            }
            return null;

        }

    }
}
