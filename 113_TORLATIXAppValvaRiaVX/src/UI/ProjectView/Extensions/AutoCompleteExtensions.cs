/*
 * Builds autocomplete lookup delegates. Each delegate takes the typed text and queries the current
 * project's database for records whose OBJ_Deleted (or the matching deletion field) is null and
 * whose display field starts with that text, returning string key/value pairs sorted by key. The
 * public extension methods install these delegates on an AutoCompleteEditor or AutoCompleteControl
 * through OnAutoCompleteSourceUpdate, choosing the entity by a grid column's RefersTo string or by
 * a type's Name. SetSectionUpdateHandler instead returns its delegate and lets the caller AND in
 * an extra section filter. Nothing is cached between calls: every invocation runs a fresh query
 * through ExecuteFunc and converts primary keys to strings after materialising.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Linq.Expressions;
using TORLATIX.Core.UI;
using TORLATIX.Core.UI.Infrastructure;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.Data.EF;

namespace TORLATIX.App.ValvaRia.VX.UI.ProjectView.Extensions
{
    public static class AutoCompleteExtensions
    {
        /// <summary>
        /// Replaces one expression node with another throughout a tree. It is used to rebind the
        /// bodies of two separately written lambdas onto one shared ParameterExpression so they can
        /// be joined with AndAlso. Without this, the combined lambda's body would refer to
        /// parameters the new lambda does not declare, and it could not be evaluated.
        /// </summary>
        private class ReplaceExpressionVisitor : ExpressionVisitor  
        {  
            private readonly Expression _oldValue;  
            private readonly Expression _newValue;  

            public ReplaceExpressionVisitor(Expression oldValue, Expression newValue)  
            {  
                _oldValue = oldValue;  
                _newValue = newValue;  
            }  

            public override Expression Visit(Expression node)  
            {  
                // The comparison is by reference, so only this exact ParameterExpression instance
                // is swapped. Another parameter with the same name and type is left alone.
                // Returning early also means the replacement's own children are not visited.
                if (node == _oldValue)  
                    return _newValue;  
                return base.Visit(node);  
            }  
        }  

        /// <summary>
        /// Returns the handler instead of assigning it, so the caller decides where to install it.
        /// autoComplete is captured, and MaximumNumberOfItemsToDisplay is read on every call, so
        /// later changes to the limit take effect. The SetSourceUpdateHandler overloads differ:
        /// they pass the limit once. There is no -1 case here; the limit plus one always goes to
        /// Take.
        /// </summary>
        public static Func<String, List<KeyValuePair<String, String>>> SetSectionUpdateHandler(this AutoCompleteEditor autoComplete, Expression<Func<SECTION, Boolean>> sectionFilter)  
        {  
            return (text) =>  
            {  
                Expression<Func<SECTION, Boolean>> sectionPredicate = null;  

                // IsNullOrEmpty treats null and "" alike, so either one lists every section with a
                // non-empty key. Otherwise the key must begin with the typed text; for example,
                // "AB" matches "AB12" but not "XAB".
                if (String.IsNullOrEmpty(text))  
                {  
                    sectionPredicate = section =>  
                        section.OBJ_Deleted == null &&  
                        !String.IsNullOrEmpty(section.OBJ_Key);  
                }  
                else  
                {  
                    sectionPredicate = section =>  
                        section.OBJ_Deleted == null &&  
                        !String.IsNullOrEmpty(section.OBJ_Key) &&  
                        section.OBJ_Key.StartsWith(text);  
                }  

                // A null filter leaves the built-in predicate unchanged. Otherwise both lambdas
                // are rebound to one new parameter and joined, giving section => builtIn(section)
                // && sectionFilter(section), with the built-in conditions on the left of AndAlso.
                if (sectionFilter != null)  
                {  
                    // This single parameter replaces both original lambda parameters, so the
                    // joined body refers to one variable.
                    var parameter = Expression.Parameter(typeof(SECTION));  
                    var adaptedSectionPredicateBody = new ReplaceExpressionVisitor(sectionPredicate.Parameters[0], parameter).Visit(sectionPredicate.Body);  
                    var adaptedSectionFilterBody = new ReplaceExpressionVisitor(sectionFilter.Parameters[0], parameter).Visit(sectionFilter.Body);  

                    // The new lambda declares the shared parameter, and neither original parameter
                    // remains in its body after the visits above.
                    sectionPredicate = Expression.Lambda<Func<SECTION, Boolean>>(Expression.AndAlso(adaptedSectionPredicateBody, adaptedSectionFilterBody), parameter);  
                }  

                // The query runs when the delegate is invoked, not when it is created. Only key
                // and PK are projected before ordering by key. Take(max + 1) returns at most one
                // row more than the display limit: with 20, up to 21 rows come back, which tells
                // "exactly 20" apart from "more than 20". ToList materialises before the
                // KeyValuePair is built and ToString is called, because LINQ to Entities does not
                // translate constructors with parameters into SQL.
                return TORLATIX.ValvaRia.WCProject.CurrentProject.UserDatabase.ExecuteFunc((context) =>  
                    context.SECTION  
                        .Where(sectionPredicate)  
                        .Select(section => new  
                        {  
                            Key = section.OBJ_Key,  
                            Value = section.OBJ_PK  
                        })  
                        .OrderBy(item => item.Key)  
                        .Take(autoComplete.MaximumNumberOfItemsToDisplay + 1)  
                        .ToList()  
                        .Select(section => new KeyValuePair<String, String>(section.Key, section.Value.ToString()))  
                        .ToList());  
            };  
        }  

        /// <summary>
        /// The handler is resolved once from the column and the limit at this moment. Changing
        /// MaximumNumberOfItemsToDisplay afterwards does not alter the installed handler.
        /// </summary>
        public static void SetSourceUpdateHandler(this AutoCompleteEditor autoComplete, GridColumnInfo columnInfo)  
        {  
            autoComplete.OnAutoCompleteSourceUpdate = GetUpdateHandler(columnInfo, autoComplete.MaximumNumberOfItemsToDisplay);  
        }  

        /// <summary>
        /// parameter reaches only the JOB handler, where it restricts JOB_Type; every other
        /// RefersTo value ignores it.
        /// </summary>
        public static void SetSourceUpdateHandler(this AutoCompleteEditor autoComplete, GridColumnInfo columnInfo, String parameter)  
        {  
            autoComplete.OnAutoCompleteSourceUpdate = GetUpdateHandler(columnInfo, autoComplete.MaximumNumberOfItemsToDisplay, parameter);  
        }  

        /// <summary>
        /// Dispatches by the type's simple Name, so only SECTION, NODE, OPERATOR and PARTICIPANT
        /// yield a querying handler; any other type gets one that returns an empty list.
        /// </summary>
        public static void SetSourceUpdateHandler(this AutoCompleteControl autoComplete, System.Type objectType)  
        {  
            autoComplete.OnAutoCompleteSourceUpdate = GetUpdateHandler(objectType, autoComplete.MaximumNumberOfItemsToDisplay);  
        }  

        /// <summary>
        /// Same column-based dispatch as the editor overload but without a parameter, so JOB
        /// lookups here are not restricted by job type.
        /// </summary>
        public static void SetSourceUpdateHandler(this AutoCompleteControl autoComplete, GridColumnInfo columnInfo)  
        {  
            autoComplete.OnAutoCompleteSourceUpdate = GetUpdateHandler(columnInfo, autoComplete.MaximumNumberOfItemsToDisplay);  
        }

        #region Get Update Handler

        /// <summary>
        /// Maps the column's RefersTo string to an entity handler. The match is exact and
        /// case-sensitive, and itemsToDisplay is captured by value. Unknown values, including
        /// different casing such as "Section", get a handler that builds a new empty list on every
        /// call, so the result is never null.
        /// </summary>
        private static Func<String, List<KeyValuePair<String, String>>> GetUpdateHandler(GridColumnInfo columnInfo, Int32 itemsToDisplay, String parameter = null)
        {
            switch (columnInfo.RefersTo)
            {
                case "SECTION":
                    return GetSectionHandler(itemsToDisplay);

                case "NODE":
                    // The node handler gets the column so it can pick which NODE property serves
                    // as the display value.
                    return GetNodeHandler(itemsToDisplay, columnInfo);

                case "OPERATOR":
                    return GetOperatorHandler(itemsToDisplay);

                case "EQUIPMENT":
                    // Equipment uses the column's Reference to pick an equipment type; jobs use
                    // RefDisplayPropertyName plus the optional parameter.
                    return GetEquipmentHandler(columnInfo, itemsToDisplay);

                case "PARTICIPANT":
                    return GetParticipantHandler(itemsToDisplay);

                case "JOB":
                    return GetJobHandler(columnInfo, itemsToDisplay, parameter);

                default:
                    return (text) => { return new List<KeyValuePair<String, String>>(); };
            }
        }

        /// <summary>
        /// Type-based variant matching objectType.Name without its namespace. There are no
        /// EQUIPMENT or JOB cases, because those handlers read column data; such types fall to the
        /// empty handler.
        /// </summary>
        private static Func<String, List<KeyValuePair<String, String>>> GetUpdateHandler(Type objectType, Int32 itemsToDisplay)
        {
            switch (objectType.Name)
            {
                case "SECTION":
                    return GetSectionHandler(itemsToDisplay);

                case "NODE":
                    // A null column makes the node handler's ?. checks all compare null with a
                    // property name, which is false. The node handler therefore goes straight to
                    // the OBJ_Key / OBJ_PK lookup.
                    return GetNodeHandler(itemsToDisplay, null);

                case "OPERATOR":
                    return GetOperatorHandler(itemsToDisplay);

                case "PARTICIPANT":
                    return GetParticipantHandler(itemsToDisplay);

                default:
                    return (text) => { return new List<KeyValuePair<String, String>>(); };
            }
        }

        /// <summary>
        /// Section lookup without an extra filter. An itemsToDisplay of -1 means no limit and omits
        /// Take; any other value fetches one row beyond it.
        /// </summary>
        private static Func<String, List<KeyValuePair<String, String>>> GetSectionHandler(Int32 itemsToDisplay)
        {
            return (text) =>
            {
                Expression<Func<SECTION, Boolean>> sectionPredicate = null;

                if (String.IsNullOrEmpty(text))
                {
                    sectionPredicate = section =>
                        section.OBJ_Deleted == null &&
                        !String.IsNullOrEmpty(section.OBJ_Key);
                }
                else
                {
                    sectionPredicate = section =>
                        section.OBJ_Deleted == null &&
                        !String.IsNullOrEmpty(section.OBJ_Key) &&
                        section.OBJ_Key.StartsWith(text);
                }

                // With -1, every matching section is returned; for example, 500 matching sections
                // give 500 pairs, while a limit of 10 gives at most 11.
                if (itemsToDisplay == -1)
                {
                    return TORLATIX.ValvaRia.WCProject.CurrentProject.UserDatabase.ExecuteFunc((context) =>
                        context.SECTION
                            .Where(sectionPredicate)
                            .Select(section => new
                            {
                                Key = section.OBJ_Key,
                                Value = section.OBJ_PK
                            })
                            .OrderBy(item => item.Key)
                            .ToList()
                            .Select(section => new KeyValuePair<String, String>(section.Key, section.Value.ToString()))
                            .ToList());
                }

                return TORLATIX.ValvaRia.WCProject.CurrentProject.UserDatabase.ExecuteFunc((context) =>
                    context.SECTION
                        .Where(sectionPredicate)
                        .Select(section => new
                        {
                            Key = section.OBJ_Key,
                            Value = section.OBJ_PK
                        })
                        .OrderBy(item => item.Key)
                        .Take(itemsToDisplay + 1)
                        .ToList()
                        .Select(section => new KeyValuePair<String, String>(section.Key, section.Value.ToString()))
                        .ToList());
            };
        }

        /// <summary>
        /// Node lookup whose result shape depends on columnInfo.RefDisplayPropertyName. For asset
        /// number, group and group number, key and value are the same string and no PK is returned.
        /// Any other case maps OBJ_Key to OBJ_PK like sections. Each matched branch returns, so
        /// later branches run only when the earlier ones did not match.
        /// </summary>
        private static Func<String, List<KeyValuePair<String, String>>> GetNodeHandler(Int32 itemsToDisplay, GridColumnInfo columnInfo)
        {
            return (text) =>
            {
                Expression<Func<NODE, Boolean>> nodePredicate = null;

                // ?. lets a null columnInfo through: null never equals the property name, so
                // control falls to the key-based lookup.
                if (columnInfo?.RefDisplayPropertyName == nameof(NODE.OBJ_AssetNumber))
                {
                    if (String.IsNullOrEmpty(text))
                    {
                        nodePredicate = node =>
                            node.OBJ_Deleted == null &&
                            !String.IsNullOrEmpty(node.OBJ_AssetNumber);
                    }
                    else
                    {
                        nodePredicate = node =>
                            node.OBJ_Deleted == null &&
                            !String.IsNullOrEmpty(node.OBJ_AssetNumber) &&
                            node.OBJ_AssetNumber.StartsWith(text);
                    }

                    if (itemsToDisplay == -1)
                    {
                        // Distinct collapses nodes sharing an asset number before sorting; three
                        // nodes tagged "A1" yield one "A1" pair. Here -1 removes Take entirely.
                        return TORLATIX.ValvaRia.WCProject.CurrentProject.UserDatabase.ExecuteFunc((context) =>
                            context.NODE
                                .Where(nodePredicate)
                                .Select(node => node.OBJ_AssetNumber)
                                .Distinct()
                                .OrderBy(assetNumber => assetNumber)
                                .ToList()
                                .Select(assetNumber => new KeyValuePair<String, String>(assetNumber, assetNumber))
                                .ToList());
                    }

                    // With a limit, Take comes after Distinct and OrderBy, so it counts distinct
                    // values, not nodes: a limit of 5 returns up to 6 different asset numbers.
                    return TORLATIX.ValvaRia.WCProject.CurrentProject.UserDatabase.ExecuteFunc((context) =>
                        context.NODE
                            .Where(nodePredicate)
                            .Select(node => node.OBJ_AssetNumber)
                            .Distinct()
                            .OrderBy(assetNumber => assetNumber)
                            .Take(itemsToDisplay + 1)
                            .ToList()
                            .Select(assetNumber => new KeyValuePair<String, String>(assetNumber, assetNumber))
                            .ToList());
                }
                else if (columnInfo?.RefDisplayPropertyName == nameof(NODE.OBJ_Group))
                {
                    if (String.IsNullOrEmpty(text))
                    {
                        nodePredicate = node =>
                            node.OBJ_Deleted == null &&
                            !String.IsNullOrEmpty(node.OBJ_Group);
                    }
                    else
                    {
                        nodePredicate = node =>
                            node.OBJ_Deleted == null &&
                            !String.IsNullOrEmpty(node.OBJ_Group) &&
                            node.OBJ_Group.StartsWith(text);
                    }

                    // Same distinct-value query for OBJ_Group. The -1 case is folded into one
                    // Take: -1 becomes Int32.MaxValue, effectively uncapped, while 10 becomes 11.
                    return TORLATIX.ValvaRia.WCProject.CurrentProject.UserDatabase.ExecuteFunc((context) =>
                        context.NODE
                            .Where(nodePredicate)
                            .Select(node => node.OBJ_Group)
                            .Distinct()
                            .OrderBy(group => group)
                            .Take(itemsToDisplay == -1 ? Int32.MaxValue : itemsToDisplay + 1)
                            .ToList()
                            .Select(group => new KeyValuePair<String, String>(group, group))
                            .ToList());
                }
                else if (columnInfo?.RefDisplayPropertyName == nameof(NODE.OBJ_GroupNo))
                {
                    if (String.IsNullOrEmpty(text))
                    {
                        nodePredicate = node =>
                            node.OBJ_Deleted == null &&
                            !String.IsNullOrEmpty(node.OBJ_GroupNo);
                    }
                    else
                    {
                        nodePredicate = node =>
                            node.OBJ_Deleted == null &&
                            !String.IsNullOrEmpty(node.OBJ_GroupNo) &&
                            node.OBJ_GroupNo.StartsWith(text);
                    }

                    // Identical to the group branch but over OBJ_GroupNo, with the same -1 to
                    // Int32.MaxValue mapping.
                    return TORLATIX.ValvaRia.WCProject.CurrentProject.UserDatabase.ExecuteFunc((context) =>
                        context.NODE
                            .Where(nodePredicate)
                            .Select(node => node.OBJ_GroupNo)
                            .Distinct()
                            .OrderBy(groupNo => groupNo)
                            .Take(itemsToDisplay == -1 ? Int32.MaxValue : itemsToDisplay + 1)
                            .ToList()
                            .Select(groupNo => new KeyValuePair<String, String>(groupNo, groupNo))
                            .ToList());
                }

                // Reached for a null column or any display property other than the three above.
                // Nodes are then listed by OBJ_Key with their primary key as the value.
                if (String.IsNullOrEmpty(text))
                {
                    nodePredicate = node =>
                        node.OBJ_Deleted == null &&
                        !String.IsNullOrEmpty(node.OBJ_Key);
                }
                else
                {
                    nodePredicate = node =>
                        node.OBJ_Deleted == null &&
                        !String.IsNullOrEmpty(node.OBJ_Key) &&
                        node.OBJ_Key.StartsWith(text);
                }

                // Unlimited form: no Take, so every node whose key matches is returned.
                if (itemsToDisplay == -1)
                {
                    return TORLATIX.ValvaRia.WCProject.CurrentProject.UserDatabase.ExecuteFunc((context) =>
                        context.NODE
                            .Where(nodePredicate)
                            .Select(node => new
                            {
                                Key = node.OBJ_Key,
                                Value = node.OBJ_PK
                            })
                            .OrderBy(item => item.Key)
                            .ToList()
                            .Select(node => new KeyValuePair<String, String>(node.Key, node.Value.ToString()))
                            .ToList());
                }

                // Limited form: as in sections, at most itemsToDisplay + 1 rows come back before
                // conversion to string pairs.
                return TORLATIX.ValvaRia.WCProject.CurrentProject.UserDatabase.ExecuteFunc((context) =>
                    context.NODE
                        .Where(nodePredicate)
                        .Select(node => new
                        {
                            Key = node.OBJ_Key,
                            Value = node.OBJ_PK
                        })
                        .OrderBy(item => item.Key)
                        .Take(itemsToDisplay + 1)
                        .ToList()
                        .Select(node => new KeyValuePair<String, String>(node.Key, node.Value.ToString()))
                        .ToList());
            };
        }

        /// <summary>
        /// Operator lookup against MetaDatabase, not UserDatabase. With empty text, every operator
        /// with a null OP_Deleted is listed; unlike sections and nodes, OP_Key is not checked for
        /// emptiness.
        /// </summary>
        private static Func<String, List<KeyValuePair<String, String>>> GetOperatorHandler(Int32 itemsToDisplay)
        {
            return (text) =>
            {
                Expression<Func<OPERATOR, Boolean>> operatorPredicate = null;

                if (String.IsNullOrEmpty(text))
                {
                    operatorPredicate = oper =>
                        oper.OP_Deleted == null;
                }
                else
                {
                    operatorPredicate = oper =>
                        oper.OP_Deleted == null &&
                        oper.OP_Key.StartsWith(text);
                }

                // Projects key and PK, orders by key, and takes one more than the limit before
                // converting the PK to a string in memory.
                return TORLATIX.ValvaRia.WCProject.CurrentProject.MetaDatabase.ExecuteFunc((context) =>
                    context.OPERATOR
                        .Where(operatorPredicate)
                        .Select(oper => new
                        {
                            Key = oper.OP_Key,
                            Value = oper.OP_PK
                        })
                        .OrderBy(item => item.Key)
                        .Take(itemsToDisplay + 1)
                        .ToList()
                        .Select(oper => new KeyValuePair<String, String>(oper.Key, oper.Value.ToString()))
                        .ToList());
            };
        }

        /// <summary>
        /// Equipment lookup where the column's Reference chooses the equipment type.
        /// "INS_Camera_REF" selects EQ_Type "CAM", and any other Reference selects "TVV". The same
        /// Reference test appears in both text branches.
        /// </summary>
        private static Func<String, List<KeyValuePair<String, String>>> GetEquipmentHandler(GridColumnInfo columnInfo, Int32 itemsToDisplay)
        {
            return (text) =>
            {
                Expression<Func<EQUIPMENT, Boolean>> equipmentPredicate = null;

                if (String.IsNullOrEmpty(text))
                {
                    if (columnInfo.Reference == "INS_Camera_REF")
                    {
                        equipmentPredicate = eq =>
                            eq.EQ_Deleted == null &&
                            eq.EQ_Type == "CAM";
                    }
                    else
                    {
                        equipmentPredicate = eq =>
                            eq.EQ_Deleted == null &&
                            eq.EQ_Type == "TVV";
                    }
                }
                else
                {
                    // Non-empty text adds a prefix match on EQ_Key to the same type condition.
                    if (columnInfo.Reference == "INS_Camera_REF")
                    {
                        equipmentPredicate = eq =>
                            eq.EQ_Deleted == null &&
                            eq.EQ_Key.StartsWith(text) &&
                            eq.EQ_Type == "CAM";
                    }
                    else
                    {
                        equipmentPredicate = eq =>
                            eq.EQ_Deleted == null &&
                            eq.EQ_Key.StartsWith(text) &&
                            eq.EQ_Type == "TVV";
                    }
                }

                // Runs against MetaDatabase, ordered by EQ_Key and capped at itemsToDisplay + 1
                // rows.
                return TORLATIX.ValvaRia.WCProject.CurrentProject.MetaDatabase.ExecuteFunc((context) =>
                    context.EQUIPMENT
                        .Where(equipmentPredicate)
                        .Select(equipment => new
                        {
                            Key = equipment.EQ_Key,
                            Value = equipment.EQ_PK
                        })
                        .OrderBy(item => item.Key)
                        .Take(itemsToDisplay + 1)
                        .ToList()
                        .Select(equipment => new KeyValuePair<String, String>(equipment.Key, equipment.Value.ToString()))
                        .ToList());
            };
        }

        /// <summary>
        /// Participant lookup: P_Name1 is both the prefix-matched field and the displayed key, and
        /// P_PK is the value.
        /// </summary>
        private static Func<String, List<KeyValuePair<String, String>>> GetParticipantHandler(Int32 itemsToDisplay)
        {
            return (text) =>
            {
                Expression<Func<PARTICIPANT, Boolean>> participantPredicate = null;

                if (String.IsNullOrEmpty(text))
                {
                    participantPredicate = participant =>
                        participant.P_Deleted == null;
                }
                else
                {
                    participantPredicate = participant =>
                        participant.P_Deleted == null &&
                        participant.P_Name1.StartsWith(text);
                }

                // Ordered by P_Name1 and capped at one row beyond the limit; rows with equal names
                // stay separate because each carries its own P_PK.
                return TORLATIX.ValvaRia.WCProject.CurrentProject.MetaDatabase.ExecuteFunc((context) =>
                    context.PARTICIPANT
                        .Where(participantPredicate)
                        .Select(participant => new
                        {
                            Key = participant.P_Name1,
                            Value = participant.P_PK
                        })
                        .OrderBy(item => item.Key)
                        .Take(itemsToDisplay + 1)
                        .ToList()
                        .Select(participant => new KeyValuePair<String, String>(participant.Key, participant.Value.ToString()))
                        .ToList());
            };
        }

        /// <summary>
        /// Job lookup with three modes chosen by RefDisplayPropertyName: job number, contract
        /// number, or job key. The number and contract modes ignore parameter. Key mode adds
        /// JOB_Type == parameter when parameter is not empty. columnInfo is dereferenced without
        /// ?., and it always arrives from the column-based GetUpdateHandler.
        /// </summary>
        private static Func<String, List<KeyValuePair<String, String>>> GetJobHandler(GridColumnInfo columnInfo, Int32 itemsToDisplay, String parameter = null)
        {
            return (text) =>
            {
                if (columnInfo.RefDisplayPropertyName == nameof(JOB.JOB_Number))
                {
                    // Empty text lists every job with a non-empty number. The prefix query below
                    // drops that check, because numbers that start with non-empty text cannot be
                    // empty.
                    if (String.IsNullOrEmpty(text))
                    {
                        return TORLATIX.ValvaRia.WCProject.CurrentProject.UserDatabase.ExecuteFunc((context) =>
                            context.JOB
                                .Where(job =>
                                    job.JOB_Deleted == null &&
                                    !String.IsNullOrEmpty(job.JOB_Number))
                                .Select(job => new
                                {
                                    Number = job.JOB_Number,
                                    Value = job.JOB_PK
                                })
                                .OrderBy(item => item.Number)
                                .Take(itemsToDisplay + 1)
                                .ToList()
                                .Select(job => new KeyValuePair<String, String>(job.Number, job.Value.ToString()))
                                .ToList());
                    }

                    // Prefix match on JOB_Number; the displayed key is the number and the value is
                    // JOB_PK.
                    return TORLATIX.ValvaRia.WCProject.CurrentProject.UserDatabase.ExecuteFunc((context) =>
                        context.JOB
                            .Where(job =>
                                job.JOB_Deleted == null &&
                                job.JOB_Number.StartsWith(text))
                            .Select(job => new
                            {
                                Number = job.JOB_Number,
                                Value = job.JOB_PK
                            })
                            .OrderBy(item => item.Number)
                            .Take(itemsToDisplay + 1)
                            .ToList()
                            .Select(job => new KeyValuePair<String, String>(job.Number, job.Value.ToString()))
                            .ToList());
                }
                else if (columnInfo.RefDisplayPropertyName == nameof(JOB.JOB_ContractNumber))
                {
                    // Contract-number mode mirrors number mode: empty text requires a non-empty
                    // contract number, and otherwise a prefix match on it.
                    if (String.IsNullOrEmpty(text))
                    {
                        return TORLATIX.ValvaRia.WCProject.CurrentProject.UserDatabase.ExecuteFunc((context) =>
                            context.JOB
                                .Where(job =>
                                    job.JOB_Deleted == null &&
                                    !String.IsNullOrEmpty(job.JOB_ContractNumber))
                                .Select(job => new
                                {
                                    ContractNumber = job.JOB_ContractNumber,
                                    Value = job.JOB_PK
                                })
                                .OrderBy(item => item.ContractNumber)
                                .Take(itemsToDisplay + 1)
                                .ToList()
                                .Select(job => new KeyValuePair<String, String>(job.ContractNumber, job.Value.ToString()))
                                .ToList());
                    }

                    return TORLATIX.ValvaRia.WCProject.CurrentProject.UserDatabase.ExecuteFunc((context) =>
                        context.JOB
                            .Where(job =>
                                job.JOB_Deleted == null &&
                                job.JOB_ContractNumber.StartsWith(text))
                            .Select(job => new
                            {
                                ContractNumber = job.JOB_ContractNumber,
                                Value = job.JOB_PK
                            })
                            .OrderBy(item => item.ContractNumber)
                            .Take(itemsToDisplay + 1)
                            .ToList()
                            .Select(job => new KeyValuePair<String, String>(job.ContractNumber, job.Value.ToString()))
                            .ToList());
                }

                // Key mode with no parameter applies only the deletion and JOB_Key prefix
                // conditions. It has no separate empty-text query as the other modes do.
                if (String.IsNullOrEmpty(parameter))
                {
                    return TORLATIX.ValvaRia.WCProject.CurrentProject.UserDatabase.ExecuteFunc((context) =>
                        context.JOB
                            .Where(job =>
                                job.JOB_Deleted == null &&
                                job.JOB_Key.StartsWith(text))
                            .Select(job => new
                            {
                                Key = job.JOB_Key,
                                Value = job.JOB_PK
                            })
                            .OrderBy(item => item.Key)
                            .Take(itemsToDisplay + 1)
                            .ToList()
                            .Select(job => new KeyValuePair<String, String>(job.Key, job.Value.ToString()))
                            .ToList());
                }

                // With a parameter but empty text, every job of that type is listed; for example,
                // parameter "X" lists jobs whose JOB_Type is "X", sorted by key.
                if (String.IsNullOrEmpty(text))
                {
                    return TORLATIX.ValvaRia.WCProject.CurrentProject.UserDatabase.ExecuteFunc((context) =>
                        context.JOB
                            .Where(job =>
                                job.JOB_Deleted == null &&
                                job.JOB_Type == parameter)
                            .Select(job => new
                            {
                                Key = job.JOB_Key,
                                Value = job.JOB_PK
                            })
                            .OrderBy(item => item.Key)
                            .Take(itemsToDisplay + 1)
                            .ToList()
                            .Select(job => new KeyValuePair<String, String>(job.Key, job.Value.ToString()))
                            .ToList());
                }

                // With both a parameter and text, a job must match the type and have a key
                // beginning with the text. Both conditions are in one Where, so they are combined
                // in the same query.
                return TORLATIX.ValvaRia.WCProject.CurrentProject.UserDatabase.ExecuteFunc((context) =>
                    context.JOB
                        .Where(job =>
                            job.JOB_Deleted == null &&
                            job.JOB_Type == parameter &&
                            job.JOB_Key.StartsWith(text))
                        .Select(job => new
                        {
                            Key = job.JOB_Key,
                            Value = job.JOB_PK
                        })
                        .OrderBy(item => item.Key)
                        .Take(itemsToDisplay + 1)
                        .ToList()
                        .Select(job => new KeyValuePair<String, String>(job.Key, job.Value.ToString()))
                        .ToList());
            };
        }
        #endregion Get Update Handler
    }
}
