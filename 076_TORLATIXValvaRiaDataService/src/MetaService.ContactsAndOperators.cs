/*
 * Exposes part-history, contact and operator operations of MetaService as thin wrappers over
 * business-layer constructors and static methods, and the query and write calls run against the
 * shared m_entity context. Each method traces its arguments under its own T code, does its work in
 * a try block, logs any exception with Error under that same code, and calls Close in finally.
 * Lookups and constructors return a wrapper object even on failure, built from the exception,
 * except the two operator short-list methods, which return null. Insert, update and delete methods
 * also pass their ObjectState by reference to Save before Close, so the save step sees either the
 * business result or the error state.
 */
using System;
using System.Data.Entity.Core.Objects;
using System.ServiceModel;
using TORLATIX.ValvaRia.Business;
using TORLATIX.ValvaRia.Data.EF;

namespace TORLATIX.ValvaRia.DataService
{
    public sealed partial class MetaService : IMetaService
    {
    #region IPartHistory Members

        /// <summary>
        /// Builds a PartHistory from the given values only; no call here passes m_entity.
        /// InsertPartHistory is the method in this class that hands a PartHistory to
        /// BaseObjects.Insert.
        /// </summary>
        public PartHistory NewPartHistory1(string shortText, string type, string status, DateTime? enteringDate)
        {
            Trace(T.PartHistory_New1, shortText, type, status, enteringDate);

            PartHistory result = null;
            try
            {
                result = new PartHistory(shortText, type, status, enteringDate);
            }
            catch (Exception x)
            {
                // The exception is logged under the same trace code and then wrapped in a
                // PartHistory built from it, so the caller gets an object back instead of a fault.
                Error(T.PartHistory_New1, x);
                result = new PartHistory(x);
            }
            finally
            {
                // Close sits in finally, so it runs on both the success path and the failure path.
                Close(T.PartHistory_New1);
            }

            return result;
		}

        /// <summary>
        /// Wraps an existing PARTHIST entity object in the business PartHistory type; a constructor
        /// exception is reported the same way as in NewPartHistory1.
        /// </summary>
        public PartHistory NewPartHistory2(PARTHIST _object)
        {
            Trace(T.PartHistory_New2, _object);

            PartHistory result = null;
            try
            {
                result = new PartHistory(_object);
            }
            catch (Exception x)
            {
                Error(T.PartHistory_New2, x);
                result = new PartHistory(x);
            }
            finally
            {
                Close(T.PartHistory_New2);
            }

            return result;
		}
        /// <summary>
        /// Find-or-create: the participant argument is used only by the lookup and is not passed to
        /// the constructor, so a newly built object carries only shortText, type, status and
        /// enteringDate.
        /// </summary>
        public PartHistory NewPartHistory3(Guid participant, string shortText, string type, string status, DateTime? enteringDate, bool seekFirst)
        {
            Trace(T.PartHistory_New3, participant, shortText, type, status, enteringDate, seekFirst);

            PartHistory result = null;
            try
            {
                // With seekFirst true, the lookup uses participant, type and enteringDate, and
                // shortText and status play no part in the search.
                if (seekFirst)
			        result = new PartHistory(PartHistory.FindByParticipantAndTypeAndDate(m_entity,participant,type,enteringDate));
                // This check runs whether or not the lookup ran, and with seekFirst false it
                // receives the still-null result. An object that IsValid accepts is returned as
                // found, so the passed shortText and status are not applied to it; one it rejects
                // is replaced by a fresh PartHistory.
                if (!BaseObjects.IsValid(result))
			        result = new PartHistory(shortText, type, status, enteringDate);
            }
            catch (Exception x)
            {
                Error(T.PartHistory_New3, x);
                result = new PartHistory(x);
            }
            finally
            {
                Close(T.PartHistory_New3);
            }

            return result;
		}
	
        /// <summary>
        /// Adds the PartHistory through the generic BaseObjects.Insert on m_entity and returns the
        /// ObjectState that call produces.
        /// </summary>
        public ObjectState InsertPartHistory(PartHistory partHistory)
        {
            Trace(T.PartHistory_Insert, partHistory);

            ObjectState result = null;
            try
            {
                result = BaseObjects.Insert(m_entity, partHistory);
            }
            catch (Exception x)
            {
                Error(T.PartHistory_Insert, x);
		        result = new ObjectState(x);
            }
            finally
            {
                // Save takes result by reference, so in finally it receives either the Insert
                // state or the error ObjectState from the catch and can replace it before it is
                // returned; it runs before Close.
                Save(ref result);
                Close(T.PartHistory_Insert);
            }

            return result;
        }
        /// <summary>
        /// Same shape as InsertPartHistory but through BaseObjects.Update, including Save on the
        /// resulting state in finally.
        /// </summary>
        public ObjectState UpdatePartHistory(PartHistory partHistory)
        {
            Trace(T.PartHistory_Update, partHistory);

            ObjectState result = null;
            try
            {
                result = BaseObjects.Update(m_entity, partHistory);
            }
            catch (Exception x)
            {
                Error(T.PartHistory_Update, x);
                result = new ObjectState(x);
            }
            finally
            {
                Save(ref result);
                Close(T.PartHistory_Update);
            }

            return result;
        }

        /// <summary>
        /// Deletion goes through PartHistory.Delete rather than BaseObjects, and undoPoint, user,
        /// workstation and options are passed through unchanged, so their effect is decided there.
        /// </summary>
        public ObjectState DeletePartHistory(PartHistory partHistory, DateTime undoPoint, string user, string workstation, int options)
        {
            Trace(T.PartHistory_Delete, partHistory, undoPoint, user, workstation, options);

            ObjectState result = null;
            try
            {
                result = PartHistory.Delete(m_entity, partHistory, undoPoint, user, workstation, options);
            }
            catch (Exception x)
            {
                Error(T.PartHistory_Delete, x);
                result = new ObjectState(x);
            }
            finally
            {
                Save(ref result);
                Close(T.PartHistory_Delete);
            }

            return result;
        }
		#endregion

    #region IContact Members

        /// <summary>
        /// Passes criteria, orderBy, skip and take straight to Contact.CONTACTS and wraps that
        /// query result in a single Contact object rather than returning an array.
        /// </summary>
        public Contact CONTACTS(string criteria, string orderBy, int skip, int take)
        {
            Trace(T.Contact_CONTACTS, criteria, orderBy, skip, take);

            Contact result = null;
            try
            {
    		    result = new Contact(Contact.CONTACTS(m_entity, criteria, orderBy, skip, take));
            }
            catch (Exception x)
            {
                Error(T.Contact_CONTACTS, x);
                result = new Contact(x);
            }
            finally
            {
                Close(T.Contact_CONTACTS);
            }

            return result;
		}

        /// <summary>
        /// There is no null check here; whatever Contact.FindByPK returns for the key goes straight
        /// into the Contact constructor.
        /// </summary>
        public Contact FindContactByPK(Guid pk)
        {
            Trace(T.Contact_FindContactByPK, pk);

            Contact result = null;
            try
            {
		        result = new Contact(Contact.FindByPK(m_entity, pk));
            }
            catch (Exception x)
            {
                Error(T.Contact_FindContactByPK, x);
                result = new Contact(x);
            }
            finally
            {
                Close(T.Contact_FindContactByPK);
            }

            return result;
		}
        /// <summary>
        /// Looks up by name, address and type without a participant, in contrast to
        /// FindContactByParticipantAndContact below.
        /// </summary>
        public Contact FindContactByContact(string name, string address, string type)
        {
            Trace(T.Contact_FindContactByContact, name, address, type);

            Contact result = null;
            try
            {
                result = new Contact(Contact.FindByContact(m_entity, name, address, type));
            }
            catch (Exception x)
            {
                Error(T.Contact_FindContactByContact, x);
                result = new Contact(x);
            }
            finally
            {
                Close(T.Contact_FindContactByContact);
            }

            return result;
		}
        /// <summary>
        /// Same lookup as FindContactByContact, narrowed by the participant Guid as a fourth value.
        /// </summary>
        public Contact FindContactByParticipantAndContact(Guid participant, string name, string address, string type)
        {
            Trace(T.Contact_FindContactByParticipantAndContact, participant, name, address, type);

            Contact result = null;
            try
            {
                result = new Contact(Contact.FindByParticipantAndContact(m_entity, participant, name, address, type));
            }
            catch (Exception x)
            {
                Error(T.Contact_FindContactByParticipantAndContact, x);
                result = new Contact(x);
            }
            finally
            {
                Close(T.Contact_FindContactByParticipantAndContact);
            }

            return result;
		}

        /// <summary>
        /// Builds a Contact from name, address and type alone; no participant is attached and
        /// m_entity is not used.
        /// </summary>
        public Contact NewContact1(string name, string address, string type)
        {
            Trace(T.Contact_New1, name, address, type);

            Contact result = null;
            try
            {
                result = new Contact(name, address, type);
            }
            catch (Exception x)
            {
                Error(T.Contact_New1, x);
                result = new Contact(x);
            }
            finally
            {
                Close(T.Contact_New1);
            }

            return result;
		}

        /// <summary>
        /// Wraps an existing CONTACT entity object in the business Contact type.
        /// </summary>
        public Contact NewContact2(CONTACT _object)
        {
            Trace(T.Contact_New2, _object);

            Contact result = null;
            try
            {
                result = new Contact(_object);
            }
            catch (Exception x)
            {
                Error(T.Contact_New2, x);
                // As in every constructor method here, the caller receives a Contact carrying the
                // exception instead of a thrown fault.
                result = new Contact(x );
            }
            finally
            {
                Close(T.Contact_New2);
            }

            return result;
		}
        /// <summary>
        /// Find-or-create: the lookup uses all four values, but the fallback constructor gets only
        /// name, address and type, so participant is lost when a new Contact is built.
        /// </summary>
        public Contact NewContact3(Guid participant, string name, string address, string type, bool seekFirst)
        {
            Trace(T.Contact_New3, participant, name, address, type, seekFirst);

            Contact result = null;
            try
            {
                if (seekFirst)
                    result = new Contact(Contact.FindByParticipantAndContact(m_entity, participant, name, address, type));
                // This check also runs with seekFirst false, when result is still null. A found
                // Contact that IsValid accepts is returned as is; otherwise a new one is built
                // from the passed values.
                if (!BaseObjects.IsValid(result))
                    result = new Contact(name, address, type);
            }
            catch (Exception x)
            {
                Error(T.Contact_New3, x);
                result = new Contact(x);
            }
            finally
            {
                Close(T.Contact_New3);
            }
			
            return result;
		}
	
        /// <summary>
        /// Inserts through BaseObjects.Insert, then Save in finally sees the insert state or the
        /// error state, as in InsertPartHistory.
        /// </summary>
        public ObjectState InsertContact(Contact contact)
        {
            Trace(T.Contact_Insert, contact);

            ObjectState result = null;
            try
            {
                result = BaseObjects.Insert(m_entity, contact);
            }
            catch (Exception x)
            {
                Error(T.Contact_Insert, x);
                result = new ObjectState(x);
            }
            finally
            {
                Save(ref result);
                Close(T.Contact_Insert);
            }

            return result;
        }
        /// <summary>
        /// Updates through BaseObjects.Update, with the same Save-then-Close order in finally.
        /// </summary>
        public ObjectState UpdateContact(Contact contact)
        {
            Trace(T.Contact_Update, contact);

            ObjectState result = null;
            try
            {
                result = BaseObjects.Update(m_entity, contact);
            }
            catch (Exception x)
            {
                Error(T.Contact_Update, x);
                result = new ObjectState(x);
            }
            finally
            {
                Save(ref result);
                Close(T.Contact_Update);
            }

            return result;
        }

        /// <summary>
        /// Deletion is delegated to Contact.Delete with the undo point, user, workstation and
        /// option flags passed through unchanged.
        /// </summary>
        public ObjectState DeleteContact(Contact contact, DateTime undoPoint, string user, string workstation, int options)
        {
            Trace(T.Contact_Delete, contact, undoPoint, user, workstation, options);

            ObjectState result = null;
            try
            {
                result = Contact.Delete(m_entity, contact, undoPoint, user, workstation, options);
            }
            catch (Exception x)
            {
                Error(T.Contact_Delete, x);
                result = new ObjectState(x);
            }
            finally
            {
                Save(ref result);
                Close(T.Contact_Delete);
            }

            return result;
        }
		#endregion

    #region IOperator Members
        /// <summary>
        /// Same pattern as CONTACTS: the paged query result from _Operator.OPERATORS is wrapped in
        /// one _Operator object.
        /// </summary>
        public _Operator OPERATORS(string criteria, string orderBy, int skip, int take)
        {
            Trace(T.Operator_OPERATORS, criteria, orderBy, skip, take);

            _Operator result = null;
            try
            {
                result = new _Operator(_Operator.OPERATORS(m_entity, criteria, orderBy, skip, take));
            }
            catch( Exception x)
            {
                Error(T.Operator_OPERATORS, x);
                result = new _Operator( x);
            }
            finally
            {
                Close(T.Operator_OPERATORS);
            }

            return result;
		}
        /// <summary>
        /// Returns the NavigatorObjects array straight from _Operator.NavigatorShortList without
        /// wrapping it.
        /// </summary>
        public NavigatorObjects[] OPERATORNavigatorShortList(string criteria, string orderBy, int skip, int take)
        {
            Trace(T.Operator_OPERATORNavigatorShortList, criteria, orderBy, skip, take);

            NavigatorObjects[] result = null;
            try
            {
                result = _Operator.NavigatorShortList(m_entity, criteria, orderBy, skip, take);
            }
            catch (Exception x)
            {
                Error(T.Operator_OPERATORNavigatorShortList, x);
                // Unlike the wrapper-returning methods, failure yields null, so the caller gets no
                // exception detail in the return value and has to test for null.
                result = null;
            }
            finally
            {
                Close(T.Operator_OPERATORNavigatorShortList);
            }

            return result;
		}
        /// <summary>
        /// Same shape as OPERATORNavigatorShortList but returns TreeViewObjects; failure also
        /// yields null.
        /// </summary>
        public TreeViewObjects[] OPERATORTreeViewShortList(string criteria, string orderBy, int skip, int take)
        {
            Trace(T.Operator_OPERATORTreeViewShortList, criteria, orderBy, skip, take);

            TreeViewObjects[] result = null;
            try
            {
                result = _Operator.TreeViewShortList(m_entity, criteria, orderBy, skip, take);
            }
            catch (Exception x)
            {
                Error(T.Operator_OPERATORTreeViewShortList, x);
                result = null;
            }
            finally
            {
                Close(T.Operator_OPERATORTreeViewShortList);
            }

            return result;
		}

        /// <summary>
        /// There is no null check; the FindByPK result for the Guid is passed directly into the
        /// _Operator constructor.
        /// </summary>
        public _Operator FindOperatorByPK(Guid pk)
        {
            Trace(T.Operator_FindOperatorByPK, pk);

            _Operator result = null;
            try
            {
                result = new _Operator(_Operator.FindByPK(m_entity, pk));
            }
            catch( Exception x)
            {
                Error(T.Operator_FindOperatorByPK, x);
                result = new _Operator( x);
            }
            finally
            {
                Close(T.Operator_FindOperatorByPK);
            }
            return result;
		}
        /// <summary>
        /// Lookup by the string key, which NewOperator1 sets on newly created operators.
        /// </summary>
        public _Operator FindOperatorByKey(string key)
        {
            Trace(T.Operator_FindOperatorByKey, key);

            _Operator result = null;
            try
            {
                result = new _Operator(_Operator.FindByKey(m_entity, key));
            }
            catch (Exception x)
            {
                Error(T.Operator_FindOperatorByKey, x);
                result = new _Operator(x);
            }
            finally
            {
                Close(T.Operator_FindOperatorByKey);
            }
            return result;
		}
        /// <summary>
        /// Lookup by name1, name2, function and type; NewOperator1 uses this same search when
        /// seekFirst is true.
        /// </summary>
        public _Operator FindOperatorByOperator(string name1, string name2, string function, string type)
        {
            Trace(T.Operator_FindOperatorByOperator, name1, name2, function, type);

            _Operator result = null;
            try
            {
                result = new _Operator(_Operator.FindByOperator(m_entity, name1, name2, function, type));
            }
            catch (Exception x)
            {
                Error(T.Operator_FindOperatorByOperator, x);
                result = new _Operator(x);
            }
            finally
            {
                Close(T.Operator_FindOperatorByOperator);
            }
            return result;
		}

        /// <summary>
        /// Find-or-create: the key is not part of the lookup, so an operator matched by name1,
        /// name2, function and type is returned with its stored key, and the passed key is used
        /// only when a new _Operator is built.
        /// </summary>
        public _Operator NewOperator1(string key, string name1, string name2, string function, string type, bool seekFirst)
        {
            Trace(T.Operator_New1, key, name1, name2, function, type, seekFirst);

            _Operator result = null;
            try
            {
                if (seekFirst)
                    result = new _Operator(_Operator.FindByOperator(m_entity, name1, name2, function, type));
                // With seekFirst false, result is still null when IsValid runs; an object it
                // rejects is replaced by a fresh _Operator from all five values.
                if (!BaseObjects.IsValid(result))
                    result = new _Operator(key, name1, name2, function, type);
            }
            catch (Exception x)
            {
                Error(T.Operator_New1, x);
                result = new _Operator(x);
            }
            finally
            {
                Close(T.Operator_New1);
            }

            return result;
		}

        /// <summary>
        /// Wraps an existing OPERATOR entity object in the business _Operator type.
        /// </summary>
        public _Operator NewOperator2(OPERATOR _object)
        {
            Trace(T.Operator_New2, _object);

            _Operator result = null;
            try
            {
                result = new _Operator(_object);
            }
            catch (Exception x)
            {
                Error(T.Operator_New2, x);
                result = new _Operator(x);
            }
            finally
            {
                Close(T.Operator_New2);
            }

            return result;
		}
	
   
        /// <summary>
        /// Inserts through BaseObjects.Insert and runs Save on the resulting or error state before
        /// Close.
        /// </summary>
        public ObjectState InsertOperator(_Operator _operator)
        {
            Trace(T.Operator_Insert, _operator);

            ObjectState result = null;
            try
            {
                result = BaseObjects.Insert(m_entity, _operator);
            }
            catch (Exception x)
            {
                Error(T.Operator_Insert, x);
                result = new ObjectState(x);
            }
            finally
            {
                Save(ref result);
                Close(T.Operator_Insert);
            }

            return result;
        }
        /// <summary>
        /// Updates through BaseObjects.Update, with Save in finally as in the other write methods.
        /// </summary>
        public ObjectState UpdateOperator(_Operator _operator)
        {
            Trace(T.Operator_Update, _operator);

            ObjectState result = null;
            try
            {
                result = BaseObjects.Update(m_entity, _operator);
            }
            catch (Exception x)
            {
                Error(T.Operator_Update, x);
                result = new ObjectState(x);
            }
            finally
            {
                Save(ref result);
                Close(T.Operator_Update);
            }

            return result;
		}

        /// <summary>
        /// Deletion is delegated to _Operator.Delete, and undoPoint, user, workstation and options
        /// are passed through unchanged.
        /// </summary>
        public ObjectState DeleteOperator(_Operator _operator, DateTime undoPoint, string user, string workstation, int options)
        {
            Trace(T.Operator_Delete, _operator, undoPoint, user, workstation, options);

            ObjectState result = null;
            try
            {
                result = _Operator.Delete(m_entity, _operator, undoPoint, user, workstation, options);
            }
            catch (Exception x)
            {
                Error(T.Operator_Delete, x);
                result = new ObjectState(x);
            }
            finally
            {
                Save(ref result);
                Close(T.Operator_Delete);
            }

            return result;
		}
    #endregion
    }
}
