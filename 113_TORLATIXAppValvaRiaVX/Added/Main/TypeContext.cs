using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;

namespace ValvaRia.Core.Models.WCSYS_TYPE
{
    /// <summary>
    /// The object types template (Common\Templates\WCSYS_TYPE.xml) VX brings the system database's
    /// TYPE table in line with at sign-in (MainForm.LogoutAndLicensing), and the connections it has already done so
    /// for; kept as XML.
    /// </summary>
    public class TypeContext
    {
        public List<TypeDTO> Types { get; set; } = new List<TypeDTO>();

        public List<string> UpdatedLocalWCSYS { get; set; } = new List<string>();

        public static TypeContext LoadFromXml(string fileName)
        {
            using (var stream = File.OpenRead(fileName))
            {
                return (TypeContext)new XmlSerializer(typeof(TypeContext)).Deserialize(stream);
            }
        }

        public void SaveXml(string fileName)
        {
            using (var stream = File.Create(fileName))
            {
                new XmlSerializer(typeof(TypeContext)).Serialize(stream, this);
            }
        }
    }

    /// <summary>One object type of the template, with the columns of the TYPE table it fills.</summary>
    public class TypeDTO
    {
        public Guid TYP_PK { get; set; }
        public string TYP_Name { get; set; }
        public string TYP_Code { get; set; }
        public string TYP_Description { get; set; }
        public string TYP_UsedAt { get; set; }
        public bool? TYP_IsSystem { get; set; }
        public string TYP_Color { get; set; }
        public string TYP_Icon_ID { get; set; }
        public int? TYP_SortOrder { get; set; }
    }
}
