/*
 * Lists, looks up and creates DOCUX rows and their DocuX business wrappers for UserDatabase. Apart
 * from the primary key, a row is located by three Guids: tableDir, record and document. Each
 * method calls a static DocuX member on m_entity and stores the row count, the wrapper's
 * ObjectState or the caught exception in CurrentState. It then reports its label and arguments to
 * DetectError and returns null if anything threw.
 */
using TORLATIX;
using TORLATIX.ValvaRia.Business;
using TORLATIX.ValvaRia.Data.EF;
using System;
using System.Data.Entity.Core.EntityClient;
using System.Data.Entity.Core.Objects;
using System.Windows.Forms;

namespace TORLATIX.ValvaRia.Database
{
    public partial class UserDatabase
    {
        /// <summary>
        /// Returns raw DOCUX entities for criteria and orderBy, with skip and take passed through.
        /// A null result makes Length throw, which ends in the error state and a null return.
        /// </summary>
        public DOCUX[] DOCUXS(string criteria = "", string orderBy = "", int skip = 0, int take = 0)
        {
            DOCUX[] f = null;
            try
            {
                f = TORLATIX.ValvaRia.Business.DocuX.DOCUXS(this.m_entity, criteria, orderBy, skip, take);
                CurrentState = new ObjectState(true, f.Length);
            }
            catch (Exception ex)
            {
                CurrentState = new ObjectState(ex);
            }
            DetectError("DOCUXS()", criteria, orderBy, skip, take);
            return f;
        }
        /// <summary>
        /// Wraps the entity found for pk in a DocuX. Callbacks are installed only when that
        /// construction succeeds.
        /// </summary>
        public TORLATIX.ValvaRia.Business.DocuX FindDocuXByPK(Guid pk)
        {
            TORLATIX.ValvaRia.Business.DocuX f = null;
            try
            {
                f = new DocuX(TORLATIX.ValvaRia.Business.DocuX.FindByPK(m_entity, pk));
                CurrentState = f.ObjectState;
                InstallCallBacks(f);
            }
            catch (Exception ex)
            {
                CurrentState = new ObjectState(ex);
            }
            DetectError("FindDocuXByPK()", pk);
            return f;
        }
        /// <summary>
        /// Searches by the combination of tableDir, record and document, passed in that order to
        /// DocuX.FindByObjectAndDocument, and wraps the result.
        /// </summary>
        public TORLATIX.ValvaRia.Business.DocuX FindDocuXByObjectAndDocument(Guid tableDir, Guid record, Guid document)
        {
            DocuX f = null;
            try
            {
                f = new DocuX(DocuX.FindByObjectAndDocument(m_entity, tableDir, record, document));
                CurrentState = f.ObjectState;
                InstallCallBacks(f);
            }
            catch (Exception ex)
            {
                CurrentState = new ObjectState(ex);
            }
            DetectError("FindDocuXByObjectAndDocument()", tableDir, record, document);
            return f;
        }
        /// <summary>
        /// With seekFirst, the same three-Guid search as FindDocuXByObjectAndDocument runs first.
        /// Otherwise, and whenever the found object is rejected, a new DocuX is built from the same
        /// three Guids.
        /// </summary>
        public TORLATIX.ValvaRia.Business.DocuX NewDocuX(Guid tableDir, Guid record, Guid document, bool seekFirst = false)
        {
            TORLATIX.ValvaRia.Business.DocuX f = null;
            try
            {
                if (seekFirst)
                {
                    f = new DocuX(DocuX.FindByObjectAndDocument(m_entity, tableDir, record, document));
                }
                // The found object survives only when DetectDeleted returns true. Without
                // seekFirst, f is null at this point.
                if (DetectDeleted("NewDocuX()", f)) { }
                else { f = new TORLATIX.ValvaRia.Business.DocuX(tableDir, record, document); }
                CurrentState = f.ObjectState;
                InstallCallBacks(f);
            }
            catch (Exception ex)
            {
                CurrentState = new ObjectState(ex);
            }
            DetectError("NewDocuX()", tableDir, record, document, seekFirst);
            return f;
        }
        /// <summary>
        /// Wraps a DOCUX entity the caller already holds, without querying.
        /// </summary>
        public TORLATIX.ValvaRia.Business.DocuX NewDocuX(DOCUX obj)
        {
            TORLATIX.ValvaRia.Business.DocuX f = null;
            try
            {
                f = new TORLATIX.ValvaRia.Business.DocuX(obj);
                CurrentState = f.ObjectState;
                InstallCallBacks(f);
            }
            catch (Exception ex)
            {
                CurrentState = new ObjectState(ex);
            }
            DetectError("NewDocuX()", obj);
            return f;
        }
        /// <summary>
        /// Actually this Create methode is cast a DOCUX entity into a DocuX business object
        /// </summary>
        public TORLATIX.ValvaRia.Business.DocuX Cast(DOCUX obj)
        {
            // Failure handling and callbacks come from NewDocuX(DOCUX), so a failed cast yields
            // null with an error state.
            return NewDocuX(obj);
        }
    }
}
