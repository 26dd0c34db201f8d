/*
 * Builds one table's column names into a fluent SQL query. Each property getter appends its column
 * name to the shared QueryBuilder's m_sqlString and returns a new ComparisonOperator bound to that
 * same builder, so a chain of property reads grows a single SQL string in the order the reads run.
 * Every getter reads the builder's m_queryType: the value 2 gets the bare name, and any other
 * value gets the name wrapped in square brackets. Reading a property therefore changes the
 * builder; it does not look up a value.
 */
using TORLATIX.ValvaRia.Business;



namespace TORLATIX.ValvaRia.Business
{
    /// <summary>
    /// Holds no state of its own beyond the builder reference, and all of its output lands in the
    /// builder passed to the constructor. Several instances built on one QueryBuilder all write
    /// into the same string. None of them resets that string, so clearing it or starting new SQL
    /// text is up to the caller.
    /// </summary>
    public class QPROJECT
    {
        /// <summary>
        /// Shared, not copied per column: every getter writes through this reference and passes it
        /// to the ComparisonOperator it returns, so one m_sqlString receives everything. It is
        /// assigned only in the constructor and never changed afterwards.
        /// </summary>
        private QueryBuilder m_queryBuilder;
        
        /// <summary>
        /// Takes the builder as given, with no null check. Passing null still constructs the
        /// object, but the first property read then throws NullReferenceException when it
        /// dereferences m_queryBuilder.m_queryType.
        /// </summary>
        public QPROJECT(QueryBuilder qb)
        {
            m_queryBuilder = null;
            m_queryBuilder = qb;
        }
        
        /// <summary>
        /// Each read appends text. Reading PRJ_AdminDuty twice, for instance once in a debugger
        /// watch and once in code, leaves the name in m_sqlString twice, with nothing between the
        /// copies.
        /// </summary>
        public ComparisonOperator PRJ_AdminDuty 	
        { 
           get
            {   
               // m_queryType is checked on every read rather than cached in the constructor. If
               // the builder's value changes between two column reads, the two names in the same
               // string come out quoted differently.
               if (m_queryBuilder.m_queryType == 2) { m_queryBuilder.m_sqlString += "PRJ_AdminDuty"; }
               else { m_queryBuilder.m_sqlString += "[PRJ_AdminDuty]"; }
               // A new ComparisonOperator is made on every read and is given only the builder
               // reference, so no per-column state outlives the text already appended.
               return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// Like every column property here, this getter inserts nothing before the name. The caller
        /// must already have put a space, comma or keyword at the end of m_sqlString, or the name
        /// runs into the preceding text.
        /// </summary>
        public ComparisonOperator PRJ_AdminExecute 	
        { 
           get
            {   
               // With m_sqlString ending in "WHERE " and m_queryType 1, this read gives "WHERE
               // [PRJ_AdminExecute]"; with m_queryType 2 it gives "WHERE PRJ_AdminExecute".
               if (m_queryBuilder.m_queryType == 2) { m_queryBuilder.m_sqlString += "PRJ_AdminExecute"; }
               else { m_queryBuilder.m_sqlString += "[PRJ_AdminExecute]"; }
               return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// Only the exact value 2 selects the bare name; 0, 1, 3 and any negative value all fall
        /// through to the bracketed branch.
        /// </summary>
        public ComparisonOperator PRJ_AdminInspection 	
        { 
           get
            {   
               // The bare and bracketed literals must carry the same column name. When editing
               // one, edit the other, or the two query types address different columns.
               if (m_queryBuilder.m_queryType == 2) { m_queryBuilder.m_sqlString += "PRJ_AdminInspection"; }
               else { m_queryBuilder.m_sqlString += "[PRJ_AdminInspection]"; }
               return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// The property name and the appended text are separate. Renaming the property alone leaves
        /// the SQL unchanged, and changing only the literals leaves callers compiling against the
        /// old name.
        /// </summary>
        public ComparisonOperator PRJ_AdminManager 	
        { 
           get
            {   
               // Strings are immutable, so += builds a new string and stores it back in the
               // builder's m_sqlString field; anything holding the same builder sees the updated
               // text.
               if (m_queryBuilder.m_queryType == 2) { m_queryBuilder.m_sqlString += "PRJ_AdminManager"; }
               else { m_queryBuilder.m_sqlString += "[PRJ_AdminManager]"; }
               return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// Returns a ComparisonOperator rather than a column value, so this member reads no row
        /// data; its whole effect is the text appended.
        /// </summary>
        public ComparisonOperator PRJ_AdminNo 	
        { 
           get
            {   
               // The bracketed form adds exactly two characters: "[PRJ_AdminNo]" is 13 characters,
               // against 11 for the bare name.
               if (m_queryBuilder.m_queryType == 2) { m_queryBuilder.m_sqlString += "PRJ_AdminNo"; }
               else { m_queryBuilder.m_sqlString += "[PRJ_AdminNo]"; }
               return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// Writes only the identifier; any operator or value for the condition has to be added
        /// after this read.
        /// </summary>
        public ComparisonOperator PRJ_AdminOffice 	
        { 
           get
            {   
               if (m_queryBuilder.m_queryType == 2) { m_queryBuilder.m_sqlString += "PRJ_AdminOffice"; }
               else { m_queryBuilder.m_sqlString += "[PRJ_AdminOffice]"; }
               return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// Letter case is kept exactly as written in both branches.
        /// </summary>
        public ComparisonOperator PRJ_AdminPermission 	
        { 
           get
            {   
               if (m_queryBuilder.m_queryType == 2) { m_queryBuilder.m_sqlString += "PRJ_AdminPermission"; }
               else { m_queryBuilder.m_sqlString += "[PRJ_AdminPermission]"; }
               return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// Reading this inside a loop appends once per iteration, so three iterations yield the
        /// name three times back to back.
        /// </summary>
        public ComparisonOperator PRJ_AdminResponsible 	
        { 
           get
            {   
               if (m_queryBuilder.m_queryType == 2) { m_queryBuilder.m_sqlString += "PRJ_AdminResponsible"; }
               else { m_queryBuilder.m_sqlString += "[PRJ_AdminResponsible]"; }
               return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// Follows the same two-branch rule as the Admin columns above; the AltMeta group differs
        /// only in the literal it appends.
        /// </summary>
        public ComparisonOperator PRJ_AltMetaAuthentication 	
        { 
           get
            {   
               // The else arm covers every m_queryType other than 2. A value needing a third
               // quoting style would need a new branch here and in every sibling getter, since the
               // getters share no helper.
               if (m_queryBuilder.m_queryType == 2) { m_queryBuilder.m_sqlString += "PRJ_AltMetaAuthentication"; }
               else { m_queryBuilder.m_sqlString += "[PRJ_AltMetaAuthentication]"; }
               return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// The name is a fixed literal, appended verbatim with no escaping, so no caller input
        /// reaches the SQL through this getter.
        /// </summary>
        public ComparisonOperator PRJ_AltMetaDatabase 	
        { 
           get
            {   
               if (m_queryBuilder.m_queryType == 2) { m_queryBuilder.m_sqlString += "PRJ_AltMetaDatabase"; }
               else { m_queryBuilder.m_sqlString += "[PRJ_AltMetaDatabase]"; }
               return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// Starting from an empty m_sqlString with m_queryType 2, the text afterwards is exactly
        /// "PRJ_AltMetaDatabaseOption".
        /// </summary>
        public ComparisonOperator PRJ_AltMetaDatabaseOption 	
        { 
           get
            {   
               if (m_queryBuilder.m_queryType == 2) { m_queryBuilder.m_sqlString += "PRJ_AltMetaDatabaseOption"; }
               else { m_queryBuilder.m_sqlString += "[PRJ_AltMetaDatabaseOption]"; }
               return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// Differs from PRJ_AltMetaDatabaseOption only in its literal; because each getter repeats
        /// the logic, a change to the quoting rule has to be copied into each one.
        /// </summary>
        public ComparisonOperator PRJ_AltMetaDatabaseType 	
        { 
           get
            {   
               if (m_queryBuilder.m_queryType == 2) { m_queryBuilder.m_sqlString += "PRJ_AltMetaDatabaseType"; }
               else { m_queryBuilder.m_sqlString += "[PRJ_AltMetaDatabaseType]"; }
               return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// C# evaluates operands left to right, so when this read and another column read appear in
        /// one expression, the leftmost name is appended first.
        /// </summary>
        public ComparisonOperator PRJ_AltMetaEncrypted 	
        { 
           get
            {   
               if (m_queryBuilder.m_queryType == 2) { m_queryBuilder.m_sqlString += "PRJ_AltMetaEncrypted"; }
               else { m_queryBuilder.m_sqlString += "[PRJ_AltMetaEncrypted]"; }
               return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// The trailing _REF is part of the column text and is appended unchanged in both branches.
        /// </summary>
        public ComparisonOperator PRJ_AltMetaHostDir_REF 	
        { 
           get
            {   
               if (m_queryBuilder.m_queryType == 2) { m_queryBuilder.m_sqlString += "PRJ_AltMetaHostDir_REF"; }
               else { m_queryBuilder.m_sqlString += "[PRJ_AltMetaHostDir_REF]"; }
               return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// Appends the column name only; the getter neither reads nor writes any value stored in
        /// that column.
        /// </summary>
        public ComparisonOperator PRJ_AltMetaPassword 	
        { 
           get
            {   
               if (m_queryBuilder.m_queryType == 2) { m_queryBuilder.m_sqlString += "PRJ_AltMetaPassword"; }
               else { m_queryBuilder.m_sqlString += "[PRJ_AltMetaPassword]"; }
               return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// With m_queryType 5, for example, the result is "[PRJ_AltMetaPort]", the same as for any
        /// value other than 2.
        /// </summary>
        public ComparisonOperator PRJ_AltMetaPort 	
        { 
           get
            {   
               if (m_queryBuilder.m_queryType == 2) { m_queryBuilder.m_sqlString += "PRJ_AltMetaPort"; }
               else { m_queryBuilder.m_sqlString += "[PRJ_AltMetaPort]"; }
               return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// Returns at once after appending; the getter has no path that skips the append or returns
        /// null.
        /// </summary>
        public ComparisonOperator PRJ_AltMetaServerOrPath 	
        { 
           get
            {   
               if (m_queryBuilder.m_queryType == 2) { m_queryBuilder.m_sqlString += "PRJ_AltMetaServerOrPath"; }
               else { m_queryBuilder.m_sqlString += "[PRJ_AltMetaServerOrPath]"; }
               return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// Both branches end in the same return, so the query type affects only the quoting, never
        /// the object handed back.
        /// </summary>
        public ComparisonOperator PRJ_AltMetaService 	
        { 
           get
            {   
               if (m_queryBuilder.m_queryType == 2) { m_queryBuilder.m_sqlString += "PRJ_AltMetaService"; }
               else { m_queryBuilder.m_sqlString += "[PRJ_AltMetaService]"; }
               return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// Two reads of PRJ_AltMetaUser produce two distinct ComparisonOperator instances that
        /// share one builder, so both refer to the same m_sqlString.
        /// </summary>
        public ComparisonOperator PRJ_AltMetaUser 	
        { 
           get
            {   
               if (m_queryBuilder.m_queryType == 2) { m_queryBuilder.m_sqlString += "PRJ_AltMetaUser"; }
               else { m_queryBuilder.m_sqlString += "[PRJ_AltMetaUser]"; }
               return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// Example with m_queryType 0: m_sqlString "a, " becomes "a, [PRJ_AreaType]".
        /// </summary>
        public ComparisonOperator PRJ_AreaType 	
        { 
           get
            {   
               if (m_queryBuilder.m_queryType == 2) { m_queryBuilder.m_sqlString += "PRJ_AreaType"; }
               else { m_queryBuilder.m_sqlString += "[PRJ_AreaType]"; }
               return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// Appends once per read. Reads made only for their returned object still change the query
        /// text.
        /// </summary>
        public ComparisonOperator PRJ_Competence 	
        { 
           get
            {   
               if (m_queryBuilder.m_queryType == 2) { m_queryBuilder.m_sqlString += "PRJ_Competence"; }
               else { m_queryBuilder.m_sqlString += "[PRJ_Competence]"; }
               return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// PRJ_CoordSys and PRJ_SystemCoordinate are separate literals, and each getter appends
        /// only its own name.
        /// </summary>
        public ComparisonOperator PRJ_CoordSys 	
        { 
           get
            {   
               if (m_queryBuilder.m_queryType == 2) { m_queryBuilder.m_sqlString += "PRJ_CoordSys"; }
               else { m_queryBuilder.m_sqlString += "[PRJ_CoordSys]"; }
               return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// The getter never trims or changes the existing m_sqlString; it only adds to the end.
        /// </summary>
        public ComparisonOperator PRJ_Country 	
        { 
           get
            {   
               if (m_queryBuilder.m_queryType == 2) { m_queryBuilder.m_sqlString += "PRJ_Country"; }
               else { m_queryBuilder.m_sqlString += "[PRJ_Country]"; }
               return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// The bracketed form is "[PRJ_Date]", 10 characters against 8 for the bare name.
        /// </summary>
        public ComparisonOperator PRJ_Date 	
        { 
           get
            {   
               if (m_queryBuilder.m_queryType == 2) { m_queryBuilder.m_sqlString += "PRJ_Date"; }
               else { m_queryBuilder.m_sqlString += "[PRJ_Date]"; }
               return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// The _REF suffix is kept in both the bare and the bracketed literal.
        /// </summary>
        public ComparisonOperator PRJ_DefTemplate_REF 	
        { 
           get
            {   
               if (m_queryBuilder.m_queryType == 2) { m_queryBuilder.m_sqlString += "PRJ_DefTemplate_REF"; }
               else { m_queryBuilder.m_sqlString += "[PRJ_DefTemplate_REF]"; }
               return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// The name is appended without any value test, so a complete condition needs an operator
        /// and a value added after it.
        /// </summary>
        public ComparisonOperator PRJ_Deleted 	
        { 
           get
            {   
               if (m_queryBuilder.m_queryType == 2) { m_queryBuilder.m_sqlString += "PRJ_Deleted"; }
               else { m_queryBuilder.m_sqlString += "[PRJ_Deleted]"; }
               return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// Comparing against this column uses whatever operator the caller chooses next; the getter
        /// writes only the identifier.
        /// </summary>
        public ComparisonOperator PRJ_Description 	
        { 
           get
            {   
               if (m_queryBuilder.m_queryType == 2) { m_queryBuilder.m_sqlString += "PRJ_Description"; }
               else { m_queryBuilder.m_sqlString += "[PRJ_Description]"; }
               return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// Another _REF column; the suffix belongs to the column name and appears in both branches.
        /// </summary>
        public ComparisonOperator PRJ_Foreign_REF 	
        { 
           get
            {   
               if (m_queryBuilder.m_queryType == 2) { m_queryBuilder.m_sqlString += "PRJ_Foreign_REF"; }
               else { m_queryBuilder.m_sqlString += "[PRJ_Foreign_REF]"; }
               return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// The underscore inside GEP_Year is kept in both branches; no part of the name is
        /// reformatted.
        /// </summary>
        public ComparisonOperator PRJ_GEP_Year 	
        { 
           get
            {   
               if (m_queryBuilder.m_queryType == 2) { m_queryBuilder.m_sqlString += "PRJ_GEP_Year"; }
               else { m_queryBuilder.m_sqlString += "[PRJ_GEP_Year]"; }
               return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// Letter case is kept as written: PRJ_ID, PRJ_OfficeId and PRJ_PK each append their exact
        /// spelling.
        /// </summary>
        public ComparisonOperator PRJ_ID 	
        { 
           get
            {   
               // With m_sqlString "x " and m_queryType 2, the result is "x PRJ_ID"; with any other
               // type it is "x [PRJ_ID]".
               if (m_queryBuilder.m_queryType == 2) { m_queryBuilder.m_sqlString += "PRJ_ID"; }
               else { m_queryBuilder.m_sqlString += "[PRJ_ID]"; }
               return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// PRJ_Key and PRJ_PK are separate literals with separate getters.
        /// </summary>
        public ComparisonOperator PRJ_Key 	
        { 
           get
            {   
               if (m_queryBuilder.m_queryType == 2) { m_queryBuilder.m_sqlString += "PRJ_Key"; }
               else { m_queryBuilder.m_sqlString += "[PRJ_Key]"; }
               return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// Follows the same pattern as the other columns: quoting comes from m_queryType, and the
        /// returned operator comes from the shared builder.
        /// </summary>
        public ComparisonOperator PRJ_Language 	
        { 
           get
            {   
               if (m_queryBuilder.m_queryType == 2) { m_queryBuilder.m_sqlString += "PRJ_Language"; }
               else { m_queryBuilder.m_sqlString += "[PRJ_Language]"; }
               return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// Appends the _REF column name in full; nothing strips or resolves the suffix.
        /// </summary>
        public ComparisonOperator PRJ_Location_REF 	
        { 
           get
            {   
               if (m_queryBuilder.m_queryType == 2) { m_queryBuilder.m_sqlString += "PRJ_Location_REF"; }
               else { m_queryBuilder.m_sqlString += "[PRJ_Location_REF]"; }
               return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// PRJ_LogoFile and PRJ_LogoImage append different names; each affects only its own text.
        /// </summary>
        public ComparisonOperator PRJ_LogoFile 	
        { 
           get
            {   
               if (m_queryBuilder.m_queryType == 2) { m_queryBuilder.m_sqlString += "PRJ_LogoFile"; }
               else { m_queryBuilder.m_sqlString += "[PRJ_LogoFile]"; }
               return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// Only the name enters the SQL; no image or file content is touched by this getter.
        /// </summary>
        public ComparisonOperator PRJ_LogoImage 	
        { 
           get
            {   
               if (m_queryBuilder.m_queryType == 2) { m_queryBuilder.m_sqlString += "PRJ_LogoImage"; }
               else { m_queryBuilder.m_sqlString += "[PRJ_LogoImage]"; }
               return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// Starts the Media group, which follows the Admin and AltMeta pattern: a literal name,
        /// quoted by m_queryType, then a new ComparisonOperator.
        /// </summary>
        public ComparisonOperator PRJ_MediaAuthentication 	
        { 
           get
            {   
               if (m_queryBuilder.m_queryType == 2) { m_queryBuilder.m_sqlString += "PRJ_MediaAuthentication"; }
               else { m_queryBuilder.m_sqlString += "[PRJ_MediaAuthentication]"; }
               return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// Appends once per read, so reading it again appends it again.
        /// </summary>
        public ComparisonOperator PRJ_MediaEncrypted 	
        { 
           get
            {   
               if (m_queryBuilder.m_queryType == 2) { m_queryBuilder.m_sqlString += "PRJ_MediaEncrypted"; }
               else { m_queryBuilder.m_sqlString += "[PRJ_MediaEncrypted]"; }
               return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// Media, Meta and AltMeta each have their own HostDir_REF column, and each getter writes
        /// its own distinct literal.
        /// </summary>
        public ComparisonOperator PRJ_MediaHostDir_REF 	
        { 
           get
            {   
               if (m_queryBuilder.m_queryType == 2) { m_queryBuilder.m_sqlString += "PRJ_MediaHostDir_REF"; }
               else { m_queryBuilder.m_sqlString += "[PRJ_MediaHostDir_REF]"; }
               return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// Writes only the column name into m_sqlString; no value of the column passes through this
        /// getter.
        /// </summary>
        public ComparisonOperator PRJ_MediaPassword 	
        { 
           get
            {   
               if (m_queryBuilder.m_queryType == 2) { m_queryBuilder.m_sqlString += "PRJ_MediaPassword"; }
               else { m_queryBuilder.m_sqlString += "[PRJ_MediaPassword]"; }
               return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// With m_queryType 2, m_sqlString "y " becomes "y PRJ_MediaPort"; otherwise it becomes "y
        /// [PRJ_MediaPort]".
        /// </summary>
        public ComparisonOperator PRJ_MediaPort 	
        { 
           get
            {   
               if (m_queryBuilder.m_queryType == 2) { m_queryBuilder.m_sqlString += "PRJ_MediaPort"; }
               else { m_queryBuilder.m_sqlString += "[PRJ_MediaPort]"; }
               return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// Both literals must stay identical apart from the brackets for the two query types to
        /// target the same column.
        /// </summary>
        public ComparisonOperator PRJ_MediaProcess 	
        { 
           get
            {   
               if (m_queryBuilder.m_queryType == 2) { m_queryBuilder.m_sqlString += "PRJ_MediaProcess"; }
               else { m_queryBuilder.m_sqlString += "[PRJ_MediaProcess]"; }
               return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// The getter has no exception handling of its own, so a null builder surfaces here as
        /// NullReferenceException.
        /// </summary>
        public ComparisonOperator PRJ_MediaRootDirectory 	
        { 
           get
            {   
               if (m_queryBuilder.m_queryType == 2) { m_queryBuilder.m_sqlString += "PRJ_MediaRootDirectory"; }
               else { m_queryBuilder.m_sqlString += "[PRJ_MediaRootDirectory]"; }
               return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// Appends the name with no leading or trailing separator.
        /// </summary>
        public ComparisonOperator PRJ_MediaServerOrPath 	
        { 
           get
            {   
               if (m_queryBuilder.m_queryType == 2) { m_queryBuilder.m_sqlString += "PRJ_MediaServerOrPath"; }
               else { m_queryBuilder.m_sqlString += "[PRJ_MediaServerOrPath]"; }
               return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// PRJ_MediaService and PRJ_MediaServiceType differ only in their literal suffix, and each
        /// getter appends only its own name.
        /// </summary>
        public ComparisonOperator PRJ_MediaService 	
        { 
           get
            {   
               if (m_queryBuilder.m_queryType == 2) { m_queryBuilder.m_sqlString += "PRJ_MediaService"; }
               else { m_queryBuilder.m_sqlString += "[PRJ_MediaService]"; }
               return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// Appends its full name; because bracketing wraps the whole name, the brackets never split
        /// it.
        /// </summary>
        public ComparisonOperator PRJ_MediaServiceType 	
        { 
           get
            {   
               if (m_queryBuilder.m_queryType == 2) { m_queryBuilder.m_sqlString += "PRJ_MediaServiceType"; }
               else { m_queryBuilder.m_sqlString += "[PRJ_MediaServiceType]"; }
               return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// The returned operator is new on every read, so keeping a reference from an earlier read
        /// does not undo or repeat this append.
        /// </summary>
        public ComparisonOperator PRJ_MediaSetName 	
        { 
           get
            {   
               if (m_queryBuilder.m_queryType == 2) { m_queryBuilder.m_sqlString += "PRJ_MediaSetName"; }
               else { m_queryBuilder.m_sqlString += "[PRJ_MediaSetName]"; }
               return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// Appends the name and returns; the getter has no condition beyond the query-type test.
        /// </summary>
        public ComparisonOperator PRJ_MediaUser 	
        { 
           get
            {   
               if (m_queryBuilder.m_queryType == 2) { m_queryBuilder.m_sqlString += "PRJ_MediaUser"; }
               else { m_queryBuilder.m_sqlString += "[PRJ_MediaUser]"; }
               return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// The _ID suffix is appended as part of the literal in both branches.
        /// </summary>
        public ComparisonOperator PRJ_MediaWorkstation_ID 	
        { 
           get
            {   
               if (m_queryBuilder.m_queryType == 2) { m_queryBuilder.m_sqlString += "PRJ_MediaWorkstation_ID"; }
               else { m_queryBuilder.m_sqlString += "[PRJ_MediaWorkstation_ID]"; }
               return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// Like the other columns, reading this appends text, so any code that reads it only for
        /// display also changes the query.
        /// </summary>
        public ComparisonOperator PRJ_Memo 	
        { 
           get
            {   
               if (m_queryBuilder.m_queryType == 2) { m_queryBuilder.m_sqlString += "PRJ_Memo"; }
               else { m_queryBuilder.m_sqlString += "[PRJ_Memo]"; }
               return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// Starts the Meta group, which mirrors the AltMeta group without the Alt prefix; each
        /// getter appends its own separate literal.
        /// </summary>
        public ComparisonOperator PRJ_MetaAuthentication 	
        { 
           get
            {   
               if (m_queryBuilder.m_queryType == 2) { m_queryBuilder.m_sqlString += "PRJ_MetaAuthentication"; }
               else { m_queryBuilder.m_sqlString += "[PRJ_MetaAuthentication]"; }
               return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// With m_queryType 2, m_sqlString "" becomes "PRJ_MetaDatabase"; with 1 it becomes
        /// "[PRJ_MetaDatabase]".
        /// </summary>
        public ComparisonOperator PRJ_MetaDatabase 	
        { 
           get
            {   
               if (m_queryBuilder.m_queryType == 2) { m_queryBuilder.m_sqlString += "PRJ_MetaDatabase"; }
               else { m_queryBuilder.m_sqlString += "[PRJ_MetaDatabase]"; }
               return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// The quoting decision is made fresh on every access, so it follows the builder's current
        /// m_queryType.
        /// </summary>
        public ComparisonOperator PRJ_MetaDatabaseOption 	
        { 
           get
            {   
               if (m_queryBuilder.m_queryType == 2) { m_queryBuilder.m_sqlString += "PRJ_MetaDatabaseOption"; }
               else { m_queryBuilder.m_sqlString += "[PRJ_MetaDatabaseOption]"; }
               return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// Mirrors PRJ_AltMetaDatabaseType apart from its literal; the two getters share no code.
        /// </summary>
        public ComparisonOperator PRJ_MetaDatabaseType 	
        { 
           get
            {   
               if (m_queryBuilder.m_queryType == 2) { m_queryBuilder.m_sqlString += "PRJ_MetaDatabaseType"; }
               else { m_queryBuilder.m_sqlString += "[PRJ_MetaDatabaseType]"; }
               return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// Appends only the name; it neither tests nor changes anything else on the builder.
        /// </summary>
        public ComparisonOperator PRJ_MetaEncrypted 	
        { 
           get
            {   
               if (m_queryBuilder.m_queryType == 2) { m_queryBuilder.m_sqlString += "PRJ_MetaEncrypted"; }
               else { m_queryBuilder.m_sqlString += "[PRJ_MetaEncrypted]"; }
               return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// Each read makes exactly one append, of the name or of the name in brackets.
        /// </summary>
        public ComparisonOperator PRJ_MetaHostDir_REF 	
        { 
           get
            {   
               if (m_queryBuilder.m_queryType == 2) { m_queryBuilder.m_sqlString += "PRJ_MetaHostDir_REF"; }
               else { m_queryBuilder.m_sqlString += "[PRJ_MetaHostDir_REF]"; }
               return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// The _REF suffix is kept verbatim in both branches.
        /// </summary>
        public ComparisonOperator PRJ_MetaOrigin_REF 	
        { 
           get
            {   
               if (m_queryBuilder.m_queryType == 2) { m_queryBuilder.m_sqlString += "PRJ_MetaOrigin_REF"; }
               else { m_queryBuilder.m_sqlString += "[PRJ_MetaOrigin_REF]"; }
               return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// Only the identifier is appended; nothing the column holds is read here.
        /// </summary>
        public ComparisonOperator PRJ_MetaPassword 	
        { 
           get
            {   
               if (m_queryBuilder.m_queryType == 2) { m_queryBuilder.m_sqlString += "PRJ_MetaPassword"; }
               else { m_queryBuilder.m_sqlString += "[PRJ_MetaPassword]"; }
               return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// The bracketed literal is "[PRJ_MetaPort]", 14 characters against 12 for the bare form.
        /// </summary>
        public ComparisonOperator PRJ_MetaPort 	
        { 
           get
            {   
               if (m_queryBuilder.m_queryType == 2) { m_queryBuilder.m_sqlString += "PRJ_MetaPort"; }
               else { m_queryBuilder.m_sqlString += "[PRJ_MetaPort]"; }
               return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// Reading this twice in one expression appends "PRJ_MetaServerOrPath" twice, once per
        /// read.
        /// </summary>
        public ComparisonOperator PRJ_MetaServerOrPath 	
        { 
           get
            {   
               if (m_queryBuilder.m_queryType == 2) { m_queryBuilder.m_sqlString += "PRJ_MetaServerOrPath"; }
               else { m_queryBuilder.m_sqlString += "[PRJ_MetaServerOrPath]"; }
               return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// Each read returns a new object, so reference comparisons between two reads of this
        /// property are never equal.
        /// </summary>
        public ComparisonOperator PRJ_MetaService 	
        { 
           get
            {   
               if (m_queryBuilder.m_queryType == 2) { m_queryBuilder.m_sqlString += "PRJ_MetaService"; }
               else { m_queryBuilder.m_sqlString += "[PRJ_MetaService]"; }
               return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// Both branches write into the same builder field, so the text ends up in the same place
        /// whatever the query type.
        /// </summary>
        public ComparisonOperator PRJ_MetaUser 	
        { 
           get
            {   
               if (m_queryBuilder.m_queryType == 2) { m_queryBuilder.m_sqlString += "PRJ_MetaUser"; }
               else { m_queryBuilder.m_sqlString += "[PRJ_MetaUser]"; }
               return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// Appends the name, _ID suffix included, in both branches.
        /// </summary>
        public ComparisonOperator PRJ_MetaWorkstation_ID 	
        { 
           get
            {   
               if (m_queryBuilder.m_queryType == 2) { m_queryBuilder.m_sqlString += "PRJ_MetaWorkstation_ID"; }
               else { m_queryBuilder.m_sqlString += "[PRJ_MetaWorkstation_ID]"; }
               return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// Appends only the identifier; any comparison value has to be written into the query after
        /// this read.
        /// </summary>
        public ComparisonOperator PRJ_Number 	
        { 
           get
            {   
               if (m_queryBuilder.m_queryType == 2) { m_queryBuilder.m_sqlString += "PRJ_Number"; }
               else { m_queryBuilder.m_sqlString += "[PRJ_Number]"; }
               return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// Letter case is kept exactly as written, so the name is appended as PRJ_OfficeId, not
        /// PRJ_OfficeID.
        /// </summary>
        public ComparisonOperator PRJ_OfficeId 	
        { 
           get
            {   
               if (m_queryBuilder.m_queryType == 2) { m_queryBuilder.m_sqlString += "PRJ_OfficeId"; }
               else { m_queryBuilder.m_sqlString += "[PRJ_OfficeId]"; }
               return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// PRJ_OverallGrade and PRJ_OverallScore are separate literals; reading one appends nothing
        /// of the other.
        /// </summary>
        public ComparisonOperator PRJ_OverallGrade 	
        { 
           get
            {   
               if (m_queryBuilder.m_queryType == 2) { m_queryBuilder.m_sqlString += "PRJ_OverallGrade"; }
               else { m_queryBuilder.m_sqlString += "[PRJ_OverallGrade]"; }
               return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// The example "A " with m_queryType 3 gives "A [PRJ_OverallScore]", since 3 falls into the
        /// else branch.
        /// </summary>
        public ComparisonOperator PRJ_OverallScore 	
        { 
           get
            {   
               if (m_queryBuilder.m_queryType == 2) { m_queryBuilder.m_sqlString += "PRJ_OverallScore"; }
               else { m_queryBuilder.m_sqlString += "[PRJ_OverallScore]"; }
               return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// Writes only the column identifier into m_sqlString.
        /// </summary>
        public ComparisonOperator PRJ_Owner 	
        { 
           get
            {   
               if (m_queryBuilder.m_queryType == 2) { m_queryBuilder.m_sqlString += "PRJ_Owner"; }
               else { m_queryBuilder.m_sqlString += "[PRJ_Owner]"; }
               return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// The name is a fixed literal, so no path string enters the SQL through this getter.
        /// </summary>
        public ComparisonOperator PRJ_Path 	
        { 
           get
            {   
               if (m_queryBuilder.m_queryType == 2) { m_queryBuilder.m_sqlString += "PRJ_Path"; }
               else { m_queryBuilder.m_sqlString += "[PRJ_Path]"; }
               return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// Reading this appends once per read; a second read, for instance in a debugger watch,
        /// appends it again.
        /// </summary>
        public ComparisonOperator PRJ_Perimeter 	
        { 
           get
            {   
               if (m_queryBuilder.m_queryType == 2) { m_queryBuilder.m_sqlString += "PRJ_Perimeter"; }
               else { m_queryBuilder.m_sqlString += "[PRJ_Perimeter]"; }
               return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// PRJ_PK, PRJ_ID and PRJ_Key are three separate getters with three separate literals.
        /// </summary>
        public ComparisonOperator PRJ_PK 	
        { 
           get
            {   
               if (m_queryBuilder.m_queryType == 2) { m_queryBuilder.m_sqlString += "PRJ_PK"; }
               else { m_queryBuilder.m_sqlString += "[PRJ_PK]"; }
               return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// The trailing _REF is appended unchanged in both branches.
        /// </summary>
        public ComparisonOperator PRJ_Point_REF 	
        { 
           get
            {   
               if (m_queryBuilder.m_queryType == 2) { m_queryBuilder.m_sqlString += "PRJ_Point_REF"; }
               else { m_queryBuilder.m_sqlString += "[PRJ_Point_REF]"; }
               return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// Appends the name only, with no spacing before or after it.
        /// </summary>
        public ComparisonOperator PRJ_Population 	
        { 
           get
            {   
               if (m_queryBuilder.m_queryType == 2) { m_queryBuilder.m_sqlString += "PRJ_Population"; }
               else { m_queryBuilder.m_sqlString += "[PRJ_Population]"; }
               return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// Appends the name with its _WKT suffix included; no geometry data passes through here.
        /// </summary>
        public ComparisonOperator PRJ_Shape_WKT 	
        { 
           get
            {   
               if (m_queryBuilder.m_queryType == 2) { m_queryBuilder.m_sqlString += "PRJ_Shape_WKT"; }
               else { m_queryBuilder.m_sqlString += "[PRJ_Shape_WKT]"; }
               return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// Follows the same pattern: a quoted or bare name, then a new ComparisonOperator on the
        /// same builder.
        /// </summary>
        public ComparisonOperator PRJ_Status 	
        { 
           get
            {   
               if (m_queryBuilder.m_queryType == 2) { m_queryBuilder.m_sqlString += "PRJ_Status"; }
               else { m_queryBuilder.m_sqlString += "[PRJ_Status]"; }
               return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// PRJ_SysControl and PRJ_SysData are distinct literals, each appended only by its own
        /// getter.
        /// </summary>
        public ComparisonOperator PRJ_SysControl 	
        { 
           get
            {   
               if (m_queryBuilder.m_queryType == 2) { m_queryBuilder.m_sqlString += "PRJ_SysControl"; }
               else { m_queryBuilder.m_sqlString += "[PRJ_SysControl]"; }
               return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// The bare branch runs only when m_queryType is exactly 2.
        /// </summary>
        public ComparisonOperator PRJ_SysData 	
        { 
           get
            {   
               if (m_queryBuilder.m_queryType == 2) { m_queryBuilder.m_sqlString += "PRJ_SysData"; }
               else { m_queryBuilder.m_sqlString += "[PRJ_SysData]"; }
               return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// PRJ_SystemCoordinate and PRJ_CoordSys are different names, and each appends only its own
        /// literal.
        /// </summary>
        public ComparisonOperator PRJ_SystemCoordinate 	
        { 
           get
            {   
               if (m_queryBuilder.m_queryType == 2) { m_queryBuilder.m_sqlString += "PRJ_SystemCoordinate"; }
               else { m_queryBuilder.m_sqlString += "[PRJ_SystemCoordinate]"; }
               return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// Appends its _REF name in full in both branches.
        /// </summary>
        public ComparisonOperator PRJ_SystemOrigin_REF 	
        { 
           get
            {   
               if (m_queryBuilder.m_queryType == 2) { m_queryBuilder.m_sqlString += "PRJ_SystemOrigin_REF"; }
               else { m_queryBuilder.m_sqlString += "[PRJ_SystemOrigin_REF]"; }
               return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// Letter case is kept as written: TimeStamp, not Timestamp.
        /// </summary>
        public ComparisonOperator PRJ_TimeStamp 	
        { 
           get
            {   
               if (m_queryBuilder.m_queryType == 2) { m_queryBuilder.m_sqlString += "PRJ_TimeStamp"; }
               else { m_queryBuilder.m_sqlString += "[PRJ_TimeStamp]"; }
               return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// The bracketed form wraps the whole name, giving "[PRJ_Type]" with no space inside the
        /// brackets.
        /// </summary>
        public ComparisonOperator PRJ_Type 	
        { 
           get
            {   
               if (m_queryBuilder.m_queryType == 2) { m_queryBuilder.m_sqlString += "PRJ_Type"; }
               else { m_queryBuilder.m_sqlString += "[PRJ_Type]"; }
               return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// Appends once per read, so reading it in a loop appends it once per pass.
        /// </summary>
        public ComparisonOperator PRJ_Usage 	
        { 
           get
            {   
               if (m_queryBuilder.m_queryType == 2) { m_queryBuilder.m_sqlString += "PRJ_Usage"; }
               else { m_queryBuilder.m_sqlString += "[PRJ_Usage]"; }
               return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// Writes the column name only; no version number is read or compared by this getter.
        /// </summary>
        public ComparisonOperator PRJ_Version 	
        { 
           get
            {   
               if (m_queryBuilder.m_queryType == 2) { m_queryBuilder.m_sqlString += "PRJ_Version"; }
               else { m_queryBuilder.m_sqlString += "[PRJ_Version]"; }
               return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// Only the column name is appended; no link text passes through this getter.
        /// </summary>
        public ComparisonOperator PRJ_WebLink 	
        { 
           get
            {   
               if (m_queryBuilder.m_queryType == 2) { m_queryBuilder.m_sqlString += "PRJ_WebLink"; }
               else { m_queryBuilder.m_sqlString += "[PRJ_WebLink]"; }
               return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// The V_PRJ_ names keep their prefix in both the bare and the bracketed forms.
        /// </summary>
        public ComparisonOperator V_PRJ_AltMetaDataSource 	
        { 
           get
            {   
               if (m_queryBuilder.m_queryType == 2) { m_queryBuilder.m_sqlString += "V_PRJ_AltMetaDataSource"; }
               else { m_queryBuilder.m_sqlString += "[V_PRJ_AltMetaDataSource]"; }
               return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// Appends "V_PRJ_FileName" or "[V_PRJ_FileName]" by the same m_queryType rule as the PRJ_
        /// columns.
        /// </summary>
        public ComparisonOperator V_PRJ_FileName 	
        { 
           get
            {   
               if (m_queryBuilder.m_queryType == 2) { m_queryBuilder.m_sqlString += "V_PRJ_FileName"; }
               else { m_queryBuilder.m_sqlString += "[V_PRJ_FileName]"; }
               return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// The prefix and suffix both stay part of the single appended literal.
        /// </summary>
        public ComparisonOperator V_PRJ_MediaDataSource 	
        { 
           get
            {   
               if (m_queryBuilder.m_queryType == 2) { m_queryBuilder.m_sqlString += "V_PRJ_MediaDataSource"; }
               else { m_queryBuilder.m_sqlString += "[V_PRJ_MediaDataSource]"; }
               return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// The last column getter; its logic matches every sibling, so any change to the quoting or
        /// to the returned type has to be made in each getter.
        /// </summary>
        public ComparisonOperator V_PRJ_MetaDataSource 	
        { 
           get
            {   
               if (m_queryBuilder.m_queryType == 2) { m_queryBuilder.m_sqlString += "V_PRJ_MetaDataSource"; }
               else { m_queryBuilder.m_sqlString += "[V_PRJ_MetaDataSource]"; }
               return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

    }
}
