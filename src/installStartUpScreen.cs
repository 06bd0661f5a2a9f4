/*
 * Shows the installer start screen: it reads localized strings from language.xml for the current
 * culture, fills labels and up to two setup.exe argument strings according to the editions found
 * under conf, and starts setup.exe when an install link is clicked. Construction runs in a fixed
 * order: InitializeComponent creates the controls, InitalizeStatUpPage loads the XML and picks the
 * language node, and loadTextXML writes the texts. The two run-command fields are written only by
 * loadTextXML and read only by the click handlers, so the links launch with whatever the last
 * processed edition stored.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;
using System.Diagnostics;
using System.Xml;

namespace WinInstallStart
{
    public partial class installStartUpScreen : Form
    {
        /// <summary>
        /// Static, so every instance shares it and each new screen overwrites it with its own
        /// lookup result.
        /// </summary>
        static XmlNode currentLanguageNode;
        XMLUtility xmlutility;

        string languageXMLFileLocation = @".\conf\language.xml";

        /// <summary>
        /// An empty string means no edition claimed this link; loadTextXML makes a link visible
        /// only when its command is non-empty.
        /// </summary>
        string installButton_1_RunCommand = "";
        /// <summary>
        /// Only ENTERPRISE_AGENT fills this second slot; every other edition writes slot 1.
        /// </summary>
        string installButton_2_RunCommand = "";

        public installStartUpScreen()
        {
            InitializeComponent();
            try
            {
                InitalizeStatUpPage();
            }
            catch (Exception e)
            {
                // Any error while loading texts is shown here and the form is disposed rather than
                // the exception leaving the constructor.
                MessageBox.Show("Failed to get control text" + e);
                this.Dispose();
            }

        }

        protected void InitalizeStatUpPage()
        {
            xmlutility = new XMLUtility(languageXMLFileLocation);
            // getCurrentLocale yields "Japanese", "Spanish" or "English"; if language.xml has no
            // LANGUAGE element whose name equals that value, this is null and loadTextXML throws.
            currentLanguageNode = xmlutility.getLangageRootNode(xmlutility.getCurrentLocale());
            loadTextXML(currentLanguageNode);
        }

        protected void loadTextXML(XmlNode currentLanguageNode)
        {
            try
            {
                if (currentLanguageNode == null)
                {
                    throw new Exception("XmlNode Cannot be null");
                }


                // Strings are looked up among the children of the language node's first child by
                // their "index" attribute, and each lookup rescans from the first of them. An
                // index missing in the current language is retried in the English list.
                XmlNode currentNode = xmlutility.getSiblingNodeOnAttribute(currentLanguageNode.FirstChild.FirstChild, "index", "DocumentationBtn");
                viewDocumentation.Text = currentNode.Attributes.GetNamedItem("value").Value;

                // With several editions present, each pass overwrites the details, title, first
                // link and first command. For example, files enterprise-agent.xml and
                // enterprise-server.xml, processed in that order, give the EE texts, fill both
                // slots and show both links.
                List<PRODUCT_TYPE> productTypes = Utility.getProductTypes();

                foreach (PRODUCT_TYPE type in productTypes)
                {
                    switch (type)
                    {
                        case PRODUCT_TYPE.ADVANCED_SERVER:
                            currentNode = xmlutility.getSiblingNodeOnAttribute(currentLanguageNode.FirstChild.FirstChild, "index", "InstallScreen_AE_Details");
                            detailText.Text = currentNode.Attributes.GetNamedItem("value").Value;

                            currentNode = xmlutility.getSiblingNodeOnAttribute(currentLanguageNode.FirstChild.FirstChild, "index", "InstallScreenTitle_AE");
                            this.Text = currentNode.Attributes.GetNamedItem("value").Value;

                         
                            currentNode = xmlutility.getSiblingNodeOnAttribute(currentLanguageNode.FirstChild.FirstChild, "index", "Advanced_server");
                            installProduct_1.Text = currentNode.Attributes.GetNamedItem("value").Value;

                            installButton_1_RunCommand = "-setupxml conf\\advanced.xml";
                            break;

                        case PRODUCT_TYPE.COLSOLE_SERVER:
                            currentNode = xmlutility.getSiblingNodeOnAttribute(currentLanguageNode.FirstChild.FirstChild, "index", "InstallScreen_DCC_Details");
                            detailText.Text = currentNode.Attributes.GetNamedItem("value").Value;

                            currentNode = xmlutility.getSiblingNodeOnAttribute(currentLanguageNode.FirstChild.FirstChild, "index", "InstallScreenTitle_DCC");
                            this.Text = currentNode.Attributes.GetNamedItem("value").Value;

                            // The heading shrinks by 4 points every time this case runs, e.g. 14
                            // to 10, so two datacenter-console files shrink it twice.
                            headingText.Font = new System.Drawing.Font(headingText.Font.FontFamily, headingText.Font.Size - 4);

                            currentNode = xmlutility.getSiblingNodeOnAttribute(currentLanguageNode.FirstChild.FirstChild, "index", "Console_server");
                            installProduct_1.Text = currentNode.Attributes.GetNamedItem("value").Value;

                            installButton_1_RunCommand = "-setupxml conf\\datacenter-console.xml";
                            break;
                        case PRODUCT_TYPE.ENTERPRISE_AGENT:
                            currentNode = xmlutility.getSiblingNodeOnAttribute(currentLanguageNode.FirstChild.FirstChild, "index", "InstallScreen_EE_Details");
                            detailText.Text = currentNode.Attributes.GetNamedItem("value").Value;

                            currentNode = xmlutility.getSiblingNodeOnAttribute(currentLanguageNode.FirstChild.FirstChild, "index", "InstallScreenTitle_EE");
                            this.Text = currentNode.Attributes.GetNamedItem("value").Value;



                            currentNode = xmlutility.getSiblingNodeOnAttribute(currentLanguageNode.FirstChild.FirstChild, "index", "Enterprise_agent");
                            installProduct_2.Text = currentNode.Attributes.GetNamedItem("value").Value;

                            // Writes slot 2 instead of slot 1, which lets an agent link sit beside
                            // a server link from another file.
                            installButton_2_RunCommand = @"-setupxml conf\enterprise-agent.xml";

                            break;
                        case PRODUCT_TYPE.ENTERPRISE_SERVER:
                            currentNode = xmlutility.getSiblingNodeOnAttribute(currentLanguageNode.FirstChild.FirstChild, "index", "InstallScreen_EE_Details");
                            detailText.Text = currentNode.Attributes.GetNamedItem("value").Value;

                            currentNode = xmlutility.getSiblingNodeOnAttribute(currentLanguageNode.FirstChild.FirstChild, "index", "InstallScreenTitle_EE");
                            this.Text = currentNode.Attributes.GetNamedItem("value").Value;

                            currentNode = xmlutility.getSiblingNodeOnAttribute(currentLanguageNode.FirstChild.FirstChild, "index", "Enterprise_server");
                            installProduct_1.Text = currentNode.Attributes.GetNamedItem("value").Value;

                            installButton_1_RunCommand = @"-setupxml .\conf\enterprise-server.xml";
                            break;
                        case PRODUCT_TYPE.HYPERV_EXPLORER:
                            currentNode = xmlutility.getSiblingNodeOnAttribute(currentLanguageNode.FirstChild.FirstChild, "index", "InstallScreen_HyperV_Details");
                            detailText.Text = currentNode.Attributes.GetNamedItem("value").Value;

                            currentNode = xmlutility.getSiblingNodeOnAttribute(currentLanguageNode.FirstChild.FirstChild, "index", "InstallScreenTitle_HyperV");
                            this.Text = currentNode.Attributes.GetNamedItem("value").Value;


                            currentNode = xmlutility.getSiblingNodeOnAttribute(currentLanguageNode.FirstChild.FirstChild, "index", "Hyperv_explorer");
                            installProduct_1.Text = currentNode.Attributes.GetNamedItem("value").Value;

                            installButton_1_RunCommand = "-setupxml conf\\hyperv-explorer.xml";
                            break;
                        case PRODUCT_TYPE.SINGLE_SERVER:
                            currentNode = xmlutility.getSiblingNodeOnAttribute(currentLanguageNode.FirstChild.FirstChild, "index", "InstallScreen_SE_Details");
                            detailText.Text = currentNode.Attributes.GetNamedItem("value").Value;

                            currentNode = xmlutility.getSiblingNodeOnAttribute(currentLanguageNode.FirstChild.FirstChild, "index", "InstallScreenTitle_SE");
                            this.Text = currentNode.Attributes.GetNamedItem("value").Value;

                          
                            currentNode = xmlutility.getSiblingNodeOnAttribute(currentLanguageNode.FirstChild.FirstChild, "index", "Single_server");
                            installProduct_1.Text = currentNode.Attributes.GetNamedItem("value").Value;

                            installButton_1_RunCommand = "-setupxml conf\\standard.xml";
                            break;
                        // Reached for UNKNOWN, so an empty or unrecognised conf folder still gets
                        // the enterprise server texts and command.
                        default:
                            currentNode = xmlutility.getSiblingNodeOnAttribute(currentLanguageNode.FirstChild.FirstChild, "index", "InstallScreen_EE_Details");
                            detailText.Text = currentNode.Attributes.GetNamedItem("value").Value;

                            currentNode = xmlutility.getSiblingNodeOnAttribute(currentLanguageNode.FirstChild.FirstChild, "index", "InstallScreenTitle_EE");
                            this.Text = currentNode.Attributes.GetNamedItem("value").Value;

                            currentNode = xmlutility.getSiblingNodeOnAttribute(currentLanguageNode.FirstChild.FirstChild, "index", "Enterprise_server");
                            installProduct_1.Text = currentNode.Attributes.GetNamedItem("value").Value;

                            installButton_1_RunCommand = @"-setupxml .\conf\enterprise-server.xml";
                            break;

                    }
                }
                // Copied after the loop, so the heading shows the title of the last edition
                // processed.
                headingText.Text = this.Text;

                // The null check cannot fire for values assigned in this class; the length test
                // decides.
                if (installButton_1_RunCommand != null && installButton_1_RunCommand.Length > 0)
                {
                    installProduct_1.Visible = true;
                }

                if (installButton_2_RunCommand != null && installButton_2_RunCommand.Length > 0)
                {
                    installProduct_2.Visible = true;
                }

            }
            catch (Exception e)
            {
                // The constructor catches the rethrown exception as well, so a failure here
                // produces two message boxes.
                MessageBox.Show("Failed to load text" + e);
                throw e;
            }
        }

        private void linkLabel3_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Opens the documentation address with the system's default handler for the URL.
            System.Diagnostics.Process.Start(@"http://wiki.example/display/CDP/");
        }



        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {


            ProcessStartInfo startInfo = new ProcessStartInfo();
            // The path and the relative conf path in the arguments resolve against the working
            // directory, which the child process takes from this one when none is set.
            startInfo.FileName = @".\setup.exe";
            // An empty command would start setup.exe with no arguments; the link is made visible
            // only when a command was stored.
            startInfo.Arguments = installButton_1_RunCommand;
            Process.Start(startInfo);
            // Closes the start screen as soon as setup.exe is started, without waiting for it to
            // finish.
            this.Dispose();

        }

        private void linkLabel2_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            ProcessStartInfo startInfo = new ProcessStartInfo();
            startInfo.FileName = @".\setup.exe";
            // Uses the second slot's command, which only ENTERPRISE_AGENT sets.
            startInfo.Arguments = installButton_2_RunCommand;
            Process.Start(startInfo);
            this.Dispose();
        }






    }
}
