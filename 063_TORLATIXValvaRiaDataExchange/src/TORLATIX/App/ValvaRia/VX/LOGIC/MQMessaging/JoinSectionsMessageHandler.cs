/*
 * Joins a chain of sections named in a queue message into one new section inside a single
 * user-database action. The listed sections are loaded by key, and a new section is built from the
 * first and last of them. Every loaded section is then marked deleted. The new section gets an
 * autonamed key from its end nodes and the shape and length sent in the message before one save.
 * The context is held in a field for the helper methods.
 */
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.MQ;
using JetBrains.Annotations;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using TORLATIX.Core;
using TORLATIX.Core.Autonaming;
using TORLATIX.ValvaRia.SDK.GIS.Features.JoinSections;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure;
using TORLATIX.ValvaRia.Standards;
using System;
using System.Data.Entity.Infrastructure;
using TORLATIX.Core.Helpers;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.MQMessaging
{
    [UsedImplicitly]
    public class JoinSectionsMessageHandler
    {
        /// <summary>
        /// Set at the start of each action and cleared after the save, so the helper methods only
        /// work while Handle is running.
        /// </summary>
        private WCUSEREntities _dbContext;

        public void Handle(string message)
        {
            var jsMessage = MQTools.Deserialize<JoinSectionsMessage>(message);

            WCProject.CurrentProject.UserDatabase.ExecuteAction(dbContext =>
            {
                _dbContext = dbContext;

                var pipesToDeleteDictionary = GetPipesToJoin(jsMessage.PipesToJoin);      
                // List order matters: the last listed section is the upstream one whose data is
                // copied, and the first supplies the new to-node. A listed key with no section
                // makes this indexer throw KeyNotFoundException.
                var lastPipe = pipesToDeleteDictionary[jsMessage.PipesToJoin.Last()];
                var firstPipe = pipesToDeleteDictionary[jsMessage.PipesToJoin.First()];


                var newPipe = NewPipe(lastPipe, firstPipe);
                // Both source sections are deleted as well, because the new section already holds
                // their copied values.
                DeleteOldPipes(pipesToDeleteDictionary);

                var fromNode = _dbContext.NODE.FirstOrDefault(x => x.OBJ_PK == newPipe.OBJ_FromNode_REF);
                var toNode = _dbContext.NODE.FirstOrDefault(x => x.OBJ_PK == newPipe.OBJ_ToNode_REF);

                // A blank key from autonaming leaves the key that was copied from the upstream
                // section.
                var defaultKey = AutoNaming.ProjectInstance.GetDefaultSectionKey(PrepareDataForDefaultKey(newPipe, fromNode, toNode, _dbContext), newPipe.V_OBJ_IsLateral, null);
                if (!string.IsNullOrWhiteSpace(defaultKey))
                    newPipe.OBJ_Key = defaultKey;

                // Shape and length come from the message rather than being derived from the joined
                // sections.
                newPipe.OBJ_Shape_WKT = jsMessage.ShapeWkt;
                newPipe.OBJ_Length = (decimal)jsMessage.Length;

                _dbContext.SaveAndSendMessages();
                _dbContext = null;
                return;
            });

        }

        private void DeleteOldPipes(Dictionary<Guid, SECTION> pipesToDelete)
        {
            foreach(var pipe in pipesToDelete.Values)
            {
                _dbContext.MarkDeleted(pipe, true);
            }
        }

        private Dictionary<Guid, SECTION> GetPipesToJoin(List<Guid> pipesToJoin)
        {
            return _dbContext.SECTION.Where(section => pipesToJoin.Contains(section.OBJ_PK))
                .ToDictionary(section => section.OBJ_PK, section => section);
        }

        /// <summary>
        /// The new section spans from the upstream pipe's from-node to the downstream pipe's
        /// to-node. An empty inspection linked to it is added at the same time.
        /// </summary>
        private SECTION NewPipe(SECTION upstreamPipe, SECTION downstreamPipe)
        {
            var newSection =  WCProject.CurrentProject.ObjectCreator.New<SECTION>(true);
            CopyData(newSection, upstreamPipe);

            // The primary key is replaced because CopyData also copied the source's OBJ_PK.
            newSection.OBJ_PK = Guid.NewGuid();
            newSection.OBJ_ToNode_REF = downstreamPipe.OBJ_ToNode_REF;
            var insp = WCProject.CurrentProject.ObjectCreator.New<SECINSP>(true);
            insp.SECTION = newSection;
            insp.INS_Section_FK = newSection.OBJ_PK;
            _dbContext.SECINSP.AddObject(insp);
            _dbContext.SECTION.AddObject(newSection);

            return newSection;
        }

        /// <summary>
        /// In PLR-suffix format, the section's suffix is first set from the from-node key, keeping
        /// the old suffix when that gives null. The map then feeds autonaming.
        /// </summary>
        private Dictionary<string, string> PrepareDataForDefaultKey(SECTION section, NODE fromNode, NODE toNode, WCUSEREntities context)
        {
            var projectInstance = AutoNaming.ProjectInstance;
            {

                if (projectInstance.GetAutonamingFormat() == AutoNaming.AutoNameFormat.PlrSuffix)
                {
                    section.OBJ_PLRSuffix = AutoNamingTools.DefaultPlrSuffix(fromNode?.OBJ_Key, context) ?? section.OBJ_PLRSuffix;
                }
            }

            var dic = new Dictionary<string, string>()
            {
                {nameof(SECTION.OBJ_FromNode_REF), fromNode?.OBJ_Key},
                {nameof(SECTION.OBJ_ToNode_REF), toNode?.OBJ_Key},
                {nameof(SECTION.OBJ_FromNode_REF) + '.' + nameof(NODE.OBJ_AssetNumber), fromNode?.OBJ_AssetNumber},
                {nameof(SECTION.OBJ_ToNode_REF) + '.' + nameof(NODE.OBJ_AssetNumber), toNode?.OBJ_AssetNumber},
                {nameof(SECTION.OBJ_GroupNo), section.OBJ_GroupNo},
                {nameof(SECTION.OBJ_PLRSuffix), section.OBJ_PLRSuffix},
                {nameof(SECTION.OBJ_Group), section.OBJ_Group},
                {nameof(SECTION.OBJ_AssetNumber), section.OBJ_AssetNumber},
            };

            if (projectInstance.HasStartEndNodeReference(section.V_OBJ_IsLateral))
            {
                dic.AddStartEndNodeReferences(section, fromNode?.OBJ_Key, toNode?.OBJ_Key);
            }

            return dic;
        }

        /// <summary>
        /// Copies by reflection every public property whose name starts with OBJ_, including key,
        /// node references and shape; the caller overwrites the values that must differ.
        /// </summary>
        private void CopyData(SECTION newPipe, SECTION upstreamPipe)
        {
            var sectionProps = typeof(SECTION)
                .GetProperties()
                .Where(x => x.Name.StartsWith("OBJ_"));
                
            foreach (var sectionProp in sectionProps)
            {
                newPipe.SetValue(sectionProp.Name, upstreamPipe.GetValue(sectionProp.Name));
            }
        }
       
    }

}
