/*
 * Handles an MQ request to create an Enterprise work order. It first requires an Enterprise login,
 * then reads the section and node feature id lists from the message's XML payload. Finally it
 * opens a modal work-order form with those lists, unless one is already open.
 */
using System;
using System.Windows.Forms;
using TORLATIX.Core;
using TORLATIX.Core.UI.MessageDialogs;
using TORLATIX.ValvaRia.MQ;
using TORLATIX.ValvaRia.WebIntegration.Enterprise;
using TORLATIX.ValvaRia.WebIntegration.UI.Enterprise;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.MQMessaging
{
    public static class EnterpriseMQMessageHandler
    {
        private const string CLASS_NAME = "TORLATIX.App.ValvaRia.VX.LOGIC.MQMessaging.EnterpriseMQMessageHandler";

        public static void EnterpriseCreateWorkOrderHandler(MQMessage message)
        {
            // Without an Enterprise session the user is told so, and nothing is parsed or opened.
            if(!EnterpriseWebConnector.Instance.IsLogged)
            {
                VXMessageBox.Show(Translation.Txt(CLASS_NAME,"noEnterpriseLoggedInMessage", "To add the work order, you must to be logged in to the Enterprise system!"), Translation.Txt(CLASS_NAME, "noEnterpriseLoggedInCaption", "Enterprise - Create Work Order Error"));
                return;
            }

            string[] sectionFeatureIds = null;
            string[] nodeFeatureIds = null;
            // The XML payload is in the third frame. A list is filled only when its element
            // appears, so a missing element leaves that array null for the form.
            XMLMessageParser.ParseWith(message.frames[2].data, (reader) =>
            {
                if (reader.Name == "SectionFeatureIds")
                {
                    reader.Read();
                    // Splitting on "||" keeps empty entries: "a||b" gives two ids, while "a||||b"
                    // also gives an empty entry between them.
                    sectionFeatureIds = reader.ReadContentAsString().Split(new string[] { "||" }, StringSplitOptions.None);
                }
                else if (reader.Name == "NodeFeatureIds")
                {
                    reader.Read();
                    nodeFeatureIds = reader.ReadContentAsString().Split(new string[] { "||" }, StringSplitOptions.None);
                }
            });

            // A request that arrives while the form is open is ignored. The using block disposes
            // the form once its modal dialog closes.
            if (!CreateWorkOrderForm.IsOpen)
            {
                using (var createWorkOrderForm = new CreateWorkOrderForm(sectionFeatureIds, nodeFeatureIds))
                {
                    createWorkOrderForm.ShowDialog(Super.TheMainForm);
                }
            }
        }
    }
}
