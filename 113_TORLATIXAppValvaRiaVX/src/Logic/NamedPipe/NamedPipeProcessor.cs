/*
 * Listens on the named pipe "ValvaRia" and acts on messages sent by other processes. The static
 * constructor creates the server and hooks its message event, and StartServer and StopServer run
 * and halt it. Each incoming message is parsed as XML, and only message id 901 is acted on. That
 * message can open a project file, select a section or node in the main form, or both.
 */
using System;
using System.Linq;
using System.Xml;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.NamedPipe
{
    public static class NamedPipeProcessor
    {
        public const string PIPE_NAME = "ValvaRia";

        private static Core.InterprocessServer _server;

        static NamedPipeProcessor()
        {
            _server = new Core.InterprocessServer(PIPE_NAME);
            _server.NewClientMessage += OnServerNewClientMessage;
        }

        public static void StartServer()
        {
            _server.Run();
        }

        public static void StopServer()
        {
            _server.Stop();
        }

        private static void OnServerNewClientMessage(string message)
        {
            if (string.IsNullOrEmpty(message))
            {
                return;
            }
            // Stays -1 when no messageid element exists, and a non-numeric id becomes 0 through
            // TryParse, so neither case reaches the 901 branch.
            var messageType = -1;
            string command = null;
            var xmlDocument = new XmlDocument();
            xmlDocument.LoadXml(message);
            // Only wcmessage children of the root element are read, and if several are present the
            // last messageid and command win.
            foreach (XmlElement xmlElement in xmlDocument.DocumentElement.ChildNodes)
            {
                if (xmlElement.LocalName == "wcmessage")
                {
                    foreach (XmlElement childNode in xmlElement.ChildNodes)
                    {
                        if (childNode.LocalName == "messageid")
                            int.TryParse(childNode.InnerText, out messageType);
                        else if (childNode.LocalName == "command")
                            command = childNode.InnerText;
                    }
                }
            }

            if (messageType == 901)
            {
                String selectId = null;
                String file = command.Replace("/shell", "").Trim();
                if (file.Contains("/select"))
                {
                    // The +8 skips "/select" and one separator character, and Math.Min keeps the
                    // index valid when nothing follows. For example, C:\a.prj /select "K1" gives
                    // the file C:\a.prj and the selectId K1. The -1 below drops the separator
                    // before "/select".
                    selectId = file.Substring(Math.Min(file.IndexOf("/select") + 8, file.Length)).Trim(' ', '"');
                    if (file.IndexOf("/select") == 0)
                    {
                        file = "";
                    } else
                    {
                        file = file.Substring(0, file.IndexOf("/select") - 1).Trim();
                    }
                }
                // The work runs on the main form's thread through Control.Invoke, which waits for
                // it to finish. The project is opened before the selection, so the key is looked
                // up in the newly opened project.
                Super.TheMainForm.Invoke((Action)(() =>
                {
                    if (!String.IsNullOrEmpty(file))
                    {
                        Core.Messaging.SpreadMessage(null, Core.Messages.OpenProject, new Object[] { null, TORLATIX.ValvaRia.WCFile.LoadFromFile(file) });
                    }

                    if ((TORLATIX.ValvaRia.WCProject.CurrentProject != null) && (!String.IsNullOrEmpty(selectId)))
                    {
                        // The key is tried against sections first and only then against nodes; if
                        // neither matches, nothing is selected.
                        TORLATIX.ValvaRia.Data.EF.SECTION section = TORLATIX.ValvaRia.WCProject.CurrentProject.UserDatabase.ExecuteFunc(context => context.SECTION.FirstOrDefault(t => t.OBJ_Key == selectId));
                        if (section != null)
                        {
                            Core.Messaging.SpreadMessage(null, Core.Messages.SelectBusinessObject, new Object[] { section });
                        }
                        else
                        {
                            TORLATIX.ValvaRia.Data.EF.NODE node = TORLATIX.ValvaRia.WCProject.CurrentProject.UserDatabase.ExecuteFunc(context => context.NODE.FirstOrDefault(t => t.OBJ_Key == selectId));
                            if (node != null)
                            {
                                Core.Messaging.SpreadMessage(null, Core.Messages.SelectBusinessObject, new Object[] { node });
                            }
                        }
                    }
                }));
            }
        }
    }
}
