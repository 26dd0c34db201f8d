/*
 * Checks that NamingPatternModel.ReadXml copes with an element it does not know. A pattern with
 * one connection variant is written inside a Pattern element, after an extra Remark element. It is
 * then read back on a worker task with a 20 second limit, so a read that never ends fails the test
 * instead of hanging it. The name and both of the variant's fields must survive the read.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using System.Xml;
using TORLATIX.App.ValvaRia.Logic.AutoCreateLateral.Infrastructure;
using Xunit;

namespace ValvaRiaTests
{
    /// <summary>
    /// The auto-create-laterals settings store their naming patterns as XML and read them back
    /// through NamingPatternModel.ReadXml.
    /// </summary>
    public class NamingPatternTests
    {
        [Fact]
        public void AStoredPatternWithAnElementThisVersionDoesNotKnowStillLoads()
        {
            var pattern = new NamingPatternModel
            {
                Name = "Custom",
                Variants = new List<ConnectionVariant> { new ConnectionVariant { UpperNodeNamePattern = "NOD_{#seq(00000)}", LowerNodeType = "BR" } }
            };
            // Written as the settings file holds it (SettingsModel.WriteXml), with one element more.
            var text = new StringWriter();
            using (XmlWriter writer = XmlWriter.Create(text, new XmlWriterSettings { Indent = true }))
            {
                writer.WriteStartElement("Pattern");
                // Remark is written before the model's own elements, so the reader meets the
                // unknown element first.
                writer.WriteElementString("Remark", "written by a newer version");
                pattern.WriteXml(writer);
                writer.WriteEndElement();
            }
            var read = Task.Run(() =>
            {
                // Read as SettingsModel.ReadXml reads each pattern.
                XmlReader reader = XmlReader.Create(new StringReader(text.ToString()));
                // MoveToContent places the reader on the Pattern element, the position from which
                // ReadXml starts.
                reader.MoveToContent();
                var model = new NamingPatternModel();
                model.ReadXml(reader);
                return model;
            });

            // Wait returns false after the limit; the task is not cancelled, and the assertion
            // only stops the test waiting.
            Assert.True(read.Wait(TimeSpan.FromSeconds(20)), "reading the pattern did not end");
            Assert.Equal("Custom", read.Result.Name);
            Assert.Equal("NOD_{#seq(00000)}", Assert.Single(read.Result.Variants).UpperNodeNamePattern);
            Assert.Equal("BR", read.Result.Variants[0].LowerNodeType);
        }
    }
}
