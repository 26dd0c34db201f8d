/*
 * Defines the XML shape of a DATA document for XmlSerializer. The root DATA element has no
 * namespace and holds repeated RT, KG, HG and FD child elements, each bound to its own typed list.
 * Each FD entry carries an FD001 string and an FD002 schemaType value.
 */
using System.Collections.Generic;
using System;
using System.Xml.Serialization;

namespace TORLATIX.ValvaRia.DataExchange.Standards.DwaM150.Entities
{
	[System.SerializableAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
	[System.Xml.Serialization.XmlRootAttribute(Namespace = "", IsNullable = false)]
	public class DATA
	{

		private List<DATART> itemsRtField;

		private List<DATAKG> itemsKgField;

		private List<DATAHG> itemsHgField;


		private List<DATAFD> itemsFd;

		/// <summary>
		/// XmlElement is placed on a list, so each RT item is written as a sibling element directly
		/// under DATA, not inside a wrapper element; the same holds for the KG, HG and FD lists
		/// below.
		/// </summary>
		[System.Xml.Serialization.XmlElementAttribute("RT", typeof(DATART), Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public List<DATART> ItemsRt
		{
			get
			{
				return this.itemsRtField;
			}
			set
			{
				this.itemsRtField = value;
			}
		}

		[System.Xml.Serialization.XmlElementAttribute("KG", typeof(DATAKG), Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public List<DATAKG> ItemsKg
		{
			get
			{
				return this.itemsKgField;
			}
			set
			{
				this.itemsKgField = value;
			}
		}

		[System.Xml.Serialization.XmlElementAttribute("HG", typeof(DATAHG), Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public List<DATAHG> ItemsHg
		{
			get
			{
				return this.itemsHgField;
			}
			set
			{
				this.itemsHgField = value;
			}
		}

		[System.Xml.Serialization.XmlElementAttribute("FD", typeof(DATAFD), Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public List<DATAFD> ItemsFd
		{
			get
			{
				return itemsFd;
			}
			set
			{
				itemsFd = value;
			}
		}
	}

	/// <summary>
	/// The type is anonymous, so DATAFD has no named schema type of its own and appears only as the
	/// content of an FD element.
	/// </summary>
	[System.SerializableAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
	public class DATAFD
	{

		private string fD001Field;

		private schemaType fD002;


		[System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public string FD001
		{
			get
			{
				return this.fD001Field;
			}
			set
			{
				this.fD001Field = value;
			}
		}

		[System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public schemaType FD002
		{
			get
			{
				return this.fD002;
			}
			set
			{
				this.fD002 = value;
			}
		}
	}
}
