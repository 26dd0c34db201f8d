/*
 * Builds SQL text for the PARTICIPANT table by appending to a QueryBuilder that the caller passes
 * in and that other query objects also write to. Every column property is read, not assigned: its
 * getter appends the bracketed column name to the builder's m_sqlString and returns a new
 * ComparisonOperator over the same builder, so the next call in a chain continues the same string.
 * When the builder's m_queryType is Insert, only the name is appended; for any other type the name
 * is preceded by " AND ", so successive reads join conditions. The order of property reads
 * therefore fixes the order of text in the SQL, and setters change nothing.
 */
using System;
using System.Data.SqlTypes;
using TORLATIX_ValvaRia_Core_VisualStudio.DataAccessLayer;

namespace TORLATIX.ValvaRia.Business
{
	/// <summary>
	/// Represents the columns of the PARTICIPANT table.
	/// <para>
	/// This type was auto-generated from the PARTICIPANT table in the selected database by MyGeneration / Custom CommandLine Template (SqlQueryBuilder.cs) 
	/// </para>
	/// </summary>
	public class QPARTICIPANT
	{
		#region Private Members
		/// <summary>
		/// The builder is shared rather than owned: every getter below mutates its m_sqlString, and
		/// every returned ComparisonOperator is handed this same reference, so text written by
		/// either ends up in one string.
		/// </summary>
		private QueryBuilder m_queryBuilder;
		#endregion

		#region Constructors
		/// <summary>
		/// Only stores the reference; nothing is appended until a property is read. With a null qb,
		/// construction succeeds, but the first property read throws NullReferenceException when it
		/// reaches m_queryBuilder.m_queryType.
		/// </summary>
		public QPARTICIPANT(QueryBuilder qb)
		{
			m_queryBuilder = null;
			m_queryBuilder = qb;
		}
		#endregion

		#region Columns
		/// <summary>
		/// Traced for a builder whose m_sqlString is "S": in Insert mode it becomes "S[Address1] ",
		/// otherwise "S AND [Address1] ". The trailing space lets the ComparisonOperator's text
		/// follow directly. In non-Insert mode the text before this read must be something an AND
		/// may follow, because the getter never checks whether a condition exists yet. The empty
		/// setter makes an assignment compile but leaves the string untouched.
		/// </summary>
		public ComparisonOperator P_Address1 { get { if (m_queryBuilder.m_queryType == QueryType.Insert) m_queryBuilder.m_sqlString += "[Address1] "; else m_queryBuilder.m_sqlString += " AND [Address1] "; return new ComparisonOperator(this.m_queryBuilder); } set { return; } } 
		
		/// <summary>
		/// Each read appends again, so reading a property twice writes the column twice, and even a
		/// read from a debugger watch window or a logging statement changes the SQL being built.
		/// </summary>
		public ComparisonOperator P_Address2 { get { if (m_queryBuilder.m_queryType == QueryType.Insert) m_queryBuilder.m_sqlString += "[Address2] "; else m_queryBuilder.m_sqlString += " AND [Address2] "; return new ComparisonOperator(this.m_queryBuilder); } set { return; } } 
		
		public ComparisonOperator P_Address3 { get { if (m_queryBuilder.m_queryType == QueryType.Insert) m_queryBuilder.m_sqlString += "[Address3] "; else m_queryBuilder.m_sqlString += " AND [Address3] "; return new ComparisonOperator(this.m_queryBuilder); } set { return; } } 
		
		public ComparisonOperator P_Address4 { get { if (m_queryBuilder.m_queryType == QueryType.Insert) m_queryBuilder.m_sqlString += "[Address4] "; else m_queryBuilder.m_sqlString += " AND [Address4] "; return new ComparisonOperator(this.m_queryBuilder); } set { return; } } 
		
		/// <summary>
		/// In Insert mode this getter adds no comma; reading P_Address4 and then P_City with
		/// nothing in between yields "[Address4] [City] ", so any separator between inserted
		/// columns must be written by the chained calls.
		/// </summary>
		public ComparisonOperator P_City { get { if (m_queryBuilder.m_queryType == QueryType.Insert) m_queryBuilder.m_sqlString += "[City] "; else m_queryBuilder.m_sqlString += " AND [City] "; return new ComparisonOperator(this.m_queryBuilder); } set { return; } } 
		
		public ComparisonOperator P_Country { get { if (m_queryBuilder.m_queryType == QueryType.Insert) m_queryBuilder.m_sqlString += "[Country] "; else m_queryBuilder.m_sqlString += " AND [Country] "; return new ComparisonOperator(this.m_queryBuilder); } set { return; } } 
		
		/// <summary>
		/// The column names are wrapped in square brackets, the T-SQL form of a delimited
		/// identifier, which lets names such as Key further down be used even though KEY is a
		/// reserved word; keep the brackets when adding columns.
		/// </summary>
		public ComparisonOperator P_Deleted { get { if (m_queryBuilder.m_queryType == QueryType.Insert) m_queryBuilder.m_sqlString += "[Deleted] "; else m_queryBuilder.m_sqlString += " AND [Deleted] "; return new ComparisonOperator(this.m_queryBuilder); } set { return; } } 
		
		public ComparisonOperator P_Discount { get { if (m_queryBuilder.m_queryType == QueryType.Insert) m_queryBuilder.m_sqlString += "[Discount] "; else m_queryBuilder.m_sqlString += " AND [Discount] "; return new ComparisonOperator(this.m_queryBuilder); } set { return; } } 
		
		public ComparisonOperator P_Display { get { if (m_queryBuilder.m_queryType == QueryType.Insert) m_queryBuilder.m_sqlString += "[Display] "; else m_queryBuilder.m_sqlString += " AND [Display] "; return new ComparisonOperator(this.m_queryBuilder); } set { return; } } 
		
		/// <summary>
		/// The property name and the column differ here: P_FooterText writes [Footer_Text]. Only
		/// the string literal reaches the database, so renaming the property leaves the SQL
		/// unchanged, while editing the literal changes which column is named.
		/// </summary>
		public ComparisonOperator P_FooterText { get { if (m_queryBuilder.m_queryType == QueryType.Insert) m_queryBuilder.m_sqlString += "[Footer_Text] "; else m_queryBuilder.m_sqlString += " AND [Footer_Text] "; return new ComparisonOperator(this.m_queryBuilder); } set { return; } } 
		
		public ComparisonOperator P_Foreign_REF { get { if (m_queryBuilder.m_queryType == QueryType.Insert) m_queryBuilder.m_sqlString += "[Foreign_REF] "; else m_queryBuilder.m_sqlString += " AND [Foreign_REF] "; return new ComparisonOperator(this.m_queryBuilder); } set { return; } } 
		
		public ComparisonOperator P_FunctionMask { get { if (m_queryBuilder.m_queryType == QueryType.Insert) m_queryBuilder.m_sqlString += "[FunctionMask] "; else m_queryBuilder.m_sqlString += " AND [FunctionMask] "; return new ComparisonOperator(this.m_queryBuilder); } set { return; } } 
		
		/// <summary>
		/// As with the footer, P_HeaderText maps to [Header_Text]; both branches of the if carry
		/// the literal, so a column rename must be made in both places.
		/// </summary>
		public ComparisonOperator P_HeaderText { get { if (m_queryBuilder.m_queryType == QueryType.Insert) m_queryBuilder.m_sqlString += "[Header_Text] "; else m_queryBuilder.m_sqlString += " AND [Header_Text] "; return new ComparisonOperator(this.m_queryBuilder); } set { return; } } 
		
		public ComparisonOperator P_IsClient { get { if (m_queryBuilder.m_queryType == QueryType.Insert) m_queryBuilder.m_sqlString += "[IsClient] "; else m_queryBuilder.m_sqlString += " AND [IsClient] "; return new ComparisonOperator(this.m_queryBuilder); } set { return; } } 
		
		public ComparisonOperator P_IsContractor { get { if (m_queryBuilder.m_queryType == QueryType.Insert) m_queryBuilder.m_sqlString += "[IsContractor] "; else m_queryBuilder.m_sqlString += " AND [IsContractor] "; return new ComparisonOperator(this.m_queryBuilder); } set { return; } } 
		
		public ComparisonOperator P_IsDefault { get { if (m_queryBuilder.m_queryType == QueryType.Insert) m_queryBuilder.m_sqlString += "[IsDefault] "; else m_queryBuilder.m_sqlString += " AND [IsDefault] "; return new ComparisonOperator(this.m_queryBuilder); } set { return; } } 
		
		public ComparisonOperator P_IsManager { get { if (m_queryBuilder.m_queryType == QueryType.Insert) m_queryBuilder.m_sqlString += "[IsManager] "; else m_queryBuilder.m_sqlString += " AND [IsManager] "; return new ComparisonOperator(this.m_queryBuilder); } set { return; } } 
		
		public ComparisonOperator P_IsMandator { get { if (m_queryBuilder.m_queryType == QueryType.Insert) m_queryBuilder.m_sqlString += "[IsMandator] "; else m_queryBuilder.m_sqlString += " AND [IsMandator] "; return new ComparisonOperator(this.m_queryBuilder); } set { return; } } 
		
		/// <summary>
		/// [Key] relies on the brackets noted above; without them the fragment " AND Key " would
		/// not parse as a column reference.
		/// </summary>
		public ComparisonOperator P_Key { get { if (m_queryBuilder.m_queryType == QueryType.Insert) m_queryBuilder.m_sqlString += "[Key] "; else m_queryBuilder.m_sqlString += " AND [Key] "; return new ComparisonOperator(this.m_queryBuilder); } set { return; } } 
		
		public ComparisonOperator P_Language { get { if (m_queryBuilder.m_queryType == QueryType.Insert) m_queryBuilder.m_sqlString += "[Language] "; else m_queryBuilder.m_sqlString += " AND [Language] "; return new ComparisonOperator(this.m_queryBuilder); } set { return; } } 
		
		/// <summary>
		/// P_LetterTitle writes [Letter_Title], another property whose name drops the underscore of
		/// its column.
		/// </summary>
		public ComparisonOperator P_LetterTitle { get { if (m_queryBuilder.m_queryType == QueryType.Insert) m_queryBuilder.m_sqlString += "[Letter_Title] "; else m_queryBuilder.m_sqlString += " AND [Letter_Title] "; return new ComparisonOperator(this.m_queryBuilder); } set { return; } } 
		
		public ComparisonOperator P_LogoFile { get { if (m_queryBuilder.m_queryType == QueryType.Insert) m_queryBuilder.m_sqlString += "[LogoFile] "; else m_queryBuilder.m_sqlString += " AND [LogoFile] "; return new ComparisonOperator(this.m_queryBuilder); } set { return; } } 
		
		public ComparisonOperator P_LogoImage { get { if (m_queryBuilder.m_queryType == QueryType.Insert) m_queryBuilder.m_sqlString += "[LogoImage] "; else m_queryBuilder.m_sqlString += " AND [LogoImage] "; return new ComparisonOperator(this.m_queryBuilder); } set { return; } } 
		
		public ComparisonOperator P_MailMask { get { if (m_queryBuilder.m_queryType == QueryType.Insert) m_queryBuilder.m_sqlString += "[MailMask] "; else m_queryBuilder.m_sqlString += " AND [MailMask] "; return new ComparisonOperator(this.m_queryBuilder); } set { return; } } 
		
		public ComparisonOperator P_MemoExt { get { if (m_queryBuilder.m_queryType == QueryType.Insert) m_queryBuilder.m_sqlString += "[MemoExt] "; else m_queryBuilder.m_sqlString += " AND [MemoExt] "; return new ComparisonOperator(this.m_queryBuilder); } set { return; } } 
		
		public ComparisonOperator P_MemoInt { get { if (m_queryBuilder.m_queryType == QueryType.Insert) m_queryBuilder.m_sqlString += "[MemoInt] "; else m_queryBuilder.m_sqlString += " AND [MemoInt] "; return new ComparisonOperator(this.m_queryBuilder); } set { return; } } 
		
		public ComparisonOperator P_Name1 { get { if (m_queryBuilder.m_queryType == QueryType.Insert) m_queryBuilder.m_sqlString += "[Name1] "; else m_queryBuilder.m_sqlString += " AND [Name1] "; return new ComparisonOperator(this.m_queryBuilder); } set { return; } } 
		
		public ComparisonOperator P_Name2 { get { if (m_queryBuilder.m_queryType == QueryType.Insert) m_queryBuilder.m_sqlString += "[Name2] "; else m_queryBuilder.m_sqlString += " AND [Name2] "; return new ComparisonOperator(this.m_queryBuilder); } set { return; } } 
		
		public ComparisonOperator P_Name3 { get { if (m_queryBuilder.m_queryType == QueryType.Insert) m_queryBuilder.m_sqlString += "[Name3] "; else m_queryBuilder.m_sqlString += " AND [Name3] "; return new ComparisonOperator(this.m_queryBuilder); } set { return; } } 
		
		public ComparisonOperator P_Name4 { get { if (m_queryBuilder.m_queryType == QueryType.Insert) m_queryBuilder.m_sqlString += "[Name4] "; else m_queryBuilder.m_sqlString += " AND [Name4] "; return new ComparisonOperator(this.m_queryBuilder); } set { return; } } 
		
		/// <summary>
		/// The literal is [Orderrequired], spelled differently from the property name; it is the
		/// literal, not the property name, that names the column in the SQL.
		/// </summary>
		public ComparisonOperator P_OrderRequired { get { if (m_queryBuilder.m_queryType == QueryType.Insert) m_queryBuilder.m_sqlString += "[Orderrequired] "; else m_queryBuilder.m_sqlString += " AND [Orderrequired] "; return new ComparisonOperator(this.m_queryBuilder); } set { return; } } 
		
		/// <summary>
		/// Properties ending in _REF get no special handling; the getter appends them exactly like
		/// plain text columns, with the same Insert or AND prefix.
		/// </summary>
		public ComparisonOperator P_Participant_REF { get { if (m_queryBuilder.m_queryType == QueryType.Insert) m_queryBuilder.m_sqlString += "[Participant_REF] "; else m_queryBuilder.m_sqlString += " AND [Participant_REF] "; return new ComparisonOperator(this.m_queryBuilder); } set { return; } } 
		
		public ComparisonOperator P_Password { get { if (m_queryBuilder.m_queryType == QueryType.Insert) m_queryBuilder.m_sqlString += "[Password] "; else m_queryBuilder.m_sqlString += " AND [Password] "; return new ComparisonOperator(this.m_queryBuilder); } set { return; } } 
		
		/// <summary>
		/// P_PK is likewise treated like any other column; nothing here marks it as a key, so it is
		/// appended in Insert mode the same way as the rest.
		/// </summary>
		public ComparisonOperator P_PK { get { if (m_queryBuilder.m_queryType == QueryType.Insert) m_queryBuilder.m_sqlString += "[PK] "; else m_queryBuilder.m_sqlString += " AND [PK] "; return new ComparisonOperator(this.m_queryBuilder); } set { return; } } 
		
		public ComparisonOperator P_POBox { get { if (m_queryBuilder.m_queryType == QueryType.Insert) m_queryBuilder.m_sqlString += "[POBox] "; else m_queryBuilder.m_sqlString += " AND [POBox] "; return new ComparisonOperator(this.m_queryBuilder); } set { return; } } 
		
		/// <summary>
		/// P_PromoText writes [Promo_Text], again differing from the property name by an
		/// underscore.
		/// </summary>
		public ComparisonOperator P_PromoText { get { if (m_queryBuilder.m_queryType == QueryType.Insert) m_queryBuilder.m_sqlString += "[Promo_Text] "; else m_queryBuilder.m_sqlString += " AND [Promo_Text] "; return new ComparisonOperator(this.m_queryBuilder); } set { return; } } 
		
		public ComparisonOperator P_Responsible1_REF { get { if (m_queryBuilder.m_queryType == QueryType.Insert) m_queryBuilder.m_sqlString += "[Responsible1_REF] "; else m_queryBuilder.m_sqlString += " AND [Responsible1_REF] "; return new ComparisonOperator(this.m_queryBuilder); } set { return; } } 
		
		public ComparisonOperator P_Responsible2_REF { get { if (m_queryBuilder.m_queryType == QueryType.Insert) m_queryBuilder.m_sqlString += "[Responsible2_REF] "; else m_queryBuilder.m_sqlString += " AND [Responsible2_REF] "; return new ComparisonOperator(this.m_queryBuilder); } set { return; } } 
		
		public ComparisonOperator P_Salutation { get { if (m_queryBuilder.m_queryType == QueryType.Insert) m_queryBuilder.m_sqlString += "[Salutation] "; else m_queryBuilder.m_sqlString += " AND [Salutation] "; return new ComparisonOperator(this.m_queryBuilder); } set { return; } } 
		
		public ComparisonOperator P_Secured { get { if (m_queryBuilder.m_queryType == QueryType.Insert) m_queryBuilder.m_sqlString += "[Secured] "; else m_queryBuilder.m_sqlString += " AND [Secured] "; return new ComparisonOperator(this.m_queryBuilder); } set { return; } } 
		
		public ComparisonOperator P_SortOrder { get { if (m_queryBuilder.m_queryType == QueryType.Insert) m_queryBuilder.m_sqlString += "[SortOrder] "; else m_queryBuilder.m_sqlString += " AND [SortOrder] "; return new ComparisonOperator(this.m_queryBuilder); } set { return; } } 
		
		public ComparisonOperator P_SysData { get { if (m_queryBuilder.m_queryType == QueryType.Insert) m_queryBuilder.m_sqlString += "[SysData] "; else m_queryBuilder.m_sqlString += " AND [SysData] "; return new ComparisonOperator(this.m_queryBuilder); } set { return; } } 
		
		public ComparisonOperator P_TermsOfPayment_REF { get { if (m_queryBuilder.m_queryType == QueryType.Insert) m_queryBuilder.m_sqlString += "[TermsOfPayment_REF] "; else m_queryBuilder.m_sqlString += " AND [TermsOfPayment_REF] "; return new ComparisonOperator(this.m_queryBuilder); } set { return; } } 
		
		public ComparisonOperator P_TimeStamp { get { if (m_queryBuilder.m_queryType == QueryType.Insert) m_queryBuilder.m_sqlString += "[TimeStamp] "; else m_queryBuilder.m_sqlString += " AND [TimeStamp] "; return new ComparisonOperator(this.m_queryBuilder); } set { return; } } 
		
		public ComparisonOperator P_Title { get { if (m_queryBuilder.m_queryType == QueryType.Insert) m_queryBuilder.m_sqlString += "[Title] "; else m_queryBuilder.m_sqlString += " AND [Title] "; return new ComparisonOperator(this.m_queryBuilder); } set { return; } } 
		
		/// <summary>
		/// [Type] is bracketed like every other column, so it is read as an identifier regardless
		/// of how the word is used elsewhere in T-SQL.
		/// </summary>
		public ComparisonOperator P_Type { get { if (m_queryBuilder.m_queryType == QueryType.Insert) m_queryBuilder.m_sqlString += "[Type] "; else m_queryBuilder.m_sqlString += " AND [Type] "; return new ComparisonOperator(this.m_queryBuilder); } set { return; } } 
		
		public ComparisonOperator P_UserGroup { get { if (m_queryBuilder.m_queryType == QueryType.Insert) m_queryBuilder.m_sqlString += "[UserGroup] "; else m_queryBuilder.m_sqlString += " AND [UserGroup] "; return new ComparisonOperator(this.m_queryBuilder); } set { return; } } 
		
		public ComparisonOperator P_UserName { get { if (m_queryBuilder.m_queryType == QueryType.Insert) m_queryBuilder.m_sqlString += "[UserName] "; else m_queryBuilder.m_sqlString += " AND [UserName] "; return new ComparisonOperator(this.m_queryBuilder); } set { return; } } 
		
		public ComparisonOperator P_WebLink { get { if (m_queryBuilder.m_queryType == QueryType.Insert) m_queryBuilder.m_sqlString += "[WebLink] "; else m_queryBuilder.m_sqlString += " AND [WebLink] "; return new ComparisonOperator(this.m_queryBuilder); } set { return; } } 
		
		/// <summary>
		/// To add a column, copy this pattern and put the same literal, including the trailing
		/// space, in both branches of the if; a mismatch would make Insert and condition queries
		/// name different columns.
		/// </summary>
		public ComparisonOperator P_ZipCode { get { if (m_queryBuilder.m_queryType == QueryType.Insert) m_queryBuilder.m_sqlString += "[ZipCode] "; else m_queryBuilder.m_sqlString += " AND [ZipCode] "; return new ComparisonOperator(this.m_queryBuilder); } set { return; } } 
		
		/// <summary>
		/// Unlike the properties above, the V_ properties append a fixed quoted literal rather than
		/// a bracketed column name. The Insert or AND switch and the returned ComparisonOperator
		/// work the same, so they join the chain in the same way. This text has no trailing space,
		/// so whatever follows is written directly after the closing quote.
		/// </summary>
		public ComparisonOperator V_P_AsType { get { if (m_queryBuilder.m_queryType == QueryType.Insert) m_queryBuilder.m_sqlString += "\'''\'"; else m_queryBuilder.m_sqlString += " AND \'''\'"; return new ComparisonOperator(this.m_queryBuilder); } set { return; } } 
		
		/// <summary>
		/// Appends a fixed ISNULL(...) expression text, with the same " AND " prefix outside Insert
		/// mode and, like V_P_AsType, no trailing space. The C# escapes in the literal (\' and \")
		/// become plain apostrophes and double quotes in the SQL text.
		/// </summary>
		public ComparisonOperator V_P_Control { get { if (m_queryBuilder.m_queryType == QueryType.Insert) m_queryBuilder.m_sqlString += "ISNULL(\'''\', _CAPTION_,\"\")"; else m_queryBuilder.m_sqlString += " AND ISNULL(\'''\', _CAPTION_,\"\")"; return new ComparisonOperator(this.m_queryBuilder); } set { return; } } 
		
		#endregion
	}
}
