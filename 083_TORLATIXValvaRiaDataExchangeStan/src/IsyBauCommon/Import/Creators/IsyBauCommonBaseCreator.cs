/*
 * Find-or-create helpers that resolve participants, inspections, nodes, node parts and sections in
 * the shared import model, adding a new entity with a fresh Guid only when no existing one
 * matches. Repeated import records with the same keys therefore resolve to the same rows. All
 * state lives in the model taken from the context at construction, and each new entity is added to
 * its collection at once, so later lookups in the same import find it. Several helpers read
 * Projects[0] or Jobs[0], so the model must already hold a project and a job. FillProject overlays
 * record values onto the first project.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Entities;

namespace TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Import.Creators
{
    public class IsyBauCommonBaseCreator
    {
        /// <summary>
        /// Shared model whose in-memory collections serve both as lookup source and as the target
        /// for every created entity.
        /// </summary>
        private readonly ValvariaModelImport m_model;

        /// <summary>
        /// Protected, so only derived creators can build an instance.
        /// </summary>
        protected IsyBauCommonBaseCreator(DataExchangeContext context)
        {
            this.m_model = context.GetValvariaModel<ValvariaModelImport>();
        }

        #region Participants

        /// <summary>
        /// Returns null for a null or empty name. An existing participant is matched on P_Name1
        /// alone, whatever its type, and is returned without adding a job link, so the job is only
        /// dereferenced when a new participant is created.
        /// </summary>
        protected PARTICIPANT CreateContactorByName( string participantName, JOB job )
        {
            if ( string.IsNullOrEmpty( participantName ) ) return null;

            PARTICIPANT participant = this.m_model.Participants.FirstOrDefault( x => x.P_Name1 == participantName );
            if ( participant != null ) return participant;

            participant = new PARTICIPANT( )
            {
                P_PK = Guid.NewGuid( ),
                P_Key = participantName,
                P_Name1 = participantName,
                P_Type = "CON"
            };
            this.m_model.Participants.Add( participant );

            // Links the newly created participant to the given job with the same "CON" type.
            var jobpx = new JOBPX( )
            {
                JPX_PK = Guid.NewGuid( ),
                JPX_Job_FK = job.JOB_PK,
                JPX_Participant_REF = participant.P_PK,
                JPX_Type = "CON",
            };
            this.m_model.Jobpxs.Add( jobpx );

            return participant;
        }

        #endregion

        #region Inspections

        /// <summary>
        /// At most one inspection per section is kept, matched on the section key regardless of
        /// job. Laterals are SECTION rows of type "LAT", so they are handled here too.
        /// </summary>
        protected SECINSP CreateInspectionBySectionOrLateral( SECTION section )
        {
            SECINSP inspection = this.m_model.SectionInspections.FirstOrDefault( x => x.INS_Section_FK == section.OBJ_PK );
            if ( inspection != null ) return inspection;

            // A new inspection is always attached to the first job and uses the model's default
            // section catalog and template.
            inspection = new SECINSP
            {
                INS_PK = Guid.NewGuid( ),
                INS_Job_FK = this.m_model.Jobs[0].JOB_PK,
                INS_Section_FK = section.OBJ_PK,
                INS_Type = "TVI",
                INS_Catalog_REF = this.m_model.DefaultSecCatalogId,
                INS_Template_REF = this.m_model.DefaultSecTemplateId
            };
            this.m_model.SectionInspections.Add( inspection );

            return inspection;
        }

        /// <summary>
        /// Same find-or-create pattern as for sections, keyed on the node and using the node
        /// defaults.
        /// </summary>
        protected NODINSP CreateInspectionByNode( NODE node )
        {
            NODINSP inspection = this.m_model.NodeInspections.FirstOrDefault( x => x.INS_Node_FK == node.OBJ_PK );
            if ( inspection != null ) return inspection;

            inspection = new NODINSP
            {
                INS_PK = Guid.NewGuid( ),
                INS_Job_FK = this.m_model.Jobs[0].JOB_PK,
                INS_Node_FK = node.OBJ_PK,
                INS_Type = "TVI",
                INS_Catalog_REF = this.m_model.DefaultNodCatalogId,
                INS_Template_REF = this.m_model.DefaultNodTemplateId
            };
            this.m_model.NodeInspections.Add( inspection );

            return inspection;
        }

        #endregion

        #region Node

        /// <summary>
        /// The node is always resolved or created with type "NOD", never as an access point; an
        /// empty node key yields null. Two calls with the same type and node key return the same
        /// part.
        /// </summary>
        protected NODPART CreateNodePartByTypeAndNodeKey( string type, string nodeKey )
        {
            NODE node = CreateNodeByKey( nodeKey );
            if ( node == null ) return null;

            NODPART part = this.m_model.NodeParts.FirstOrDefault( x => x.NOP_Type == type && x.NOP_Node_FK == node.OBJ_PK );
            if ( part != null ) return part;

            part = new NODPART
            {
                NOP_PK = Guid.NewGuid( ),
                NOP_Type = type,
                NOP_Node_FK = node.OBJ_PK
            };
            this.m_model.NodeParts.Add( part );

            return part;
        }

        /// <summary>
        /// Access points and nodes share the Nodes collection but are told apart by type, so the
        /// same key under "CON" and "NOD" yields two separate nodes.
        /// </summary>
        protected NODE CreateAccessPointByKey( string key )
        {
            return CreateNodeByKey( key, "CON" );
        }

        protected NODE CreateNodeByKey( string key )
        {
            return CreateNodeByKey( key, "NOD" );
        }

        #endregion

        #region Sections & Laterals

        /// <summary>
        /// Creates a lateral by a given key
        /// Conditions:
        /// * same key must exists (always)
        /// * same street name, only if proved
        /// </summary>
        protected SECTION CreateLateralByKey( string key, string streetName, string fromNodeKey = null, string toNodeKey = null )
        {
            return CreateSectionByKey( key, streetName, "LAT", fromNodeKey, toNodeKey );
        }

        /// <summary>
        /// Creates a section by a given key
        /// Conditions:
        /// * same key must exists (always)
        /// * same street name, only if proved
        /// * same from & to node keys
        /// </summary>
        protected SECTION CreateSectionByKey( string key, string streetName, string fromNodeKey = null, string toNodeKey = null )
        {
            return CreateSectionByKey( key, streetName, "SEC", fromNodeKey, toNodeKey );
        }

        private NODE CreateNodeByKey( string key, string type )
        {
            if ( string.IsNullOrEmpty( key ) ) return null;

            // Matches on both key and type; an empty key was already turned into null above.
            NODE node = this.m_model.Nodes.FirstOrDefault( x => x.OBJ_Key == key && x.OBJ_Type == type );
            if ( node != null ) return node;

            node = new NODE( );
            node.OBJ_PK = Guid.NewGuid( );
            node.OBJ_Project_FK = this.m_model.Projects[0].PRJ_PK;
            node.OBJ_Key = key;
            node.OBJ_Type = type;

            this.m_model.Nodes.Add( node );

            return node;
        }

        private SECTION CreateSectionByKey( string key, string streetName, string type, string fromNodeKey, string toNodeKey )
        {
            // Deferred query, refined below before it is run.
            IEnumerable<SECTION> query = this.m_model.Sections.Where( x => x.OBJ_Key == key && x.OBJ_Type == type );

            // A null or empty street adds no filter, so it matches sections with any street.
            if ( !string.IsNullOrEmpty( streetName ) )
                query = query.Where( x => x.OBJ_Street == streetName );

            SECTION section;
            // With neither node key given, the first section matching key, type and optional
            // street is taken.
            if ( string.IsNullOrEmpty( fromNodeKey ) && string.IsNullOrEmpty( toNodeKey ) )
            {
                section = query.FirstOrDefault( );
            } else
            {
                // Left-joins the from and to node references; a null reference or a node not in
                // the model gives a null node whose key then compares as null. For example, with
                // fromNodeKey "A" and toNodeKey null, a section matches when its from node has key
                // "A" and its to node is unset, missing, or has a null key.
                section = query
                    .GroupJoin( this.m_model.Nodes, s => s.OBJ_FromNode_REF, fromNode => (Guid?)fromNode.OBJ_PK, ( s, fromNode2 ) => new { s, fromNode2 } )
                    .GroupJoin( this.m_model.Nodes, a => a.s.OBJ_ToNode_REF, toNode => (Guid?) toNode.OBJ_PK, ( a, toNode2 ) => new { a.s, a.fromNode2, toNode2 } )
                    .SelectMany( a => a.fromNode2.DefaultIfEmpty( ), ( a, fromNode ) => new { a.s, a.fromNode2, a.toNode2, fromNode } )
                    .SelectMany( a => a.toNode2.DefaultIfEmpty( ), ( a, toNode ) => new { a.s, a.fromNode, a.fromNode2, a.toNode2, toNode } )
                    .Where( a => a.fromNode?.OBJ_Key == fromNodeKey && a.toNode?.OBJ_Key == toNodeKey )
                    .Select( a => a.s )
                    .FirstOrDefault( );
            }

            if ( section != null ) return section;

            // Only key, street and type go into a new section; the node keys take part in the
            // lookup only.
            return CreateSection( key, streetName, type );
        }

        private SECTION CreateSection( string key, string streetName, string type )
        {
            SECTION section = new SECTION( );
            section.OBJ_PK = Guid.NewGuid( );
            section.OBJ_Project_FK = this.m_model.Projects[0].PRJ_PK;
            section.OBJ_Key = key;
            section.OBJ_Type = type;
            section.OBJ_Street = streetName;
            // New sections have their unit set to "mm".
            section.OBJ_Unit = "mm";

            this.m_model.Sections.Add( section );

            return section;
        }

        #endregion

        #region Project

        /// <summary>
        /// First() throws when the model has no project. A null record leaves its group of fields
        /// untouched.
        /// </summary>
        public PROJECT FillProject( RecordA recordA, RecordB recordB )
        {
            PROJECT project = this.m_model.Projects.First();

            if (recordA != null)
            {
                // Each ?? keeps the project's current value when the record field is null, so a
                // record only overwrites the fields it actually carries.
                project.PRJ_OfficeId = recordA.OfficeId ?? project.PRJ_OfficeId;
                project.PRJ_Perimeter = recordA.Perimeter ?? project.PRJ_Perimeter;
                project.PRJ_Date = recordA.CreationDate ?? project.PRJ_Date;
                project.PRJ_ObjectDescription = recordA.PropertyName ?? project.PRJ_ObjectDescription;
                project.PRJ_ObjectNumber = recordA.PropertyNumber ?? project.PRJ_ObjectNumber;
            }

            if (recordB != null)
            {
                project.PRJ_AdminManager = recordB.AdminManager ?? project.PRJ_AdminManager;
                project.PRJ_ObjectID = recordB.PropertyId ?? project.PRJ_ObjectID;
                project.PRJ_AdminOffice = recordB.AdminOffice ?? project.PRJ_AdminOffice;

                project.PRJ_Competence = recordB.Competence ?? project.PRJ_Competence;
                project.PRJ_AdminExecute = recordB.AdminExecute ?? project.PRJ_AdminExecute;

                project.PRJ_AdminNo = recordB.AdminNo ?? project.PRJ_AdminNo;
                project.PRJ_Memo = recordB.AnyText ?? project.PRJ_Memo;
            }

            return project;
        }

        #endregion
    }
}
