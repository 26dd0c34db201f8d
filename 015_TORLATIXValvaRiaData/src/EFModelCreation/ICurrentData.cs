using TORLATIX.ValvaRia.Data.EF;
using System;
using System.Collections.Generic;

namespace TORLATIX.ValvaRia.Data.EFModelCreation
{
    /// <summary>
    /// Gives the latest records in the history of the current section, lateral or node, matched by
    /// external key.
    /// </summary>
    public interface ICurrentData
    {
        /// <summary>
        /// Returns the last (most current) section located at the same external key as of the current section object.
        /// </summary>
        /// <returns>A Section object representing the last (most current) section along its inspection history.</returns>
        SECTION GetSection();
        /// <summary>
        /// Returns the last (most current) section cleaning inspection of the last section located at the same
        /// external key as of the current section object.
        /// </summary>
        /// <returns>A SecInsp object representing the last (most current) section cleaning inspection.</returns>
        SECINSP GetSectionCleaningInspection();
        /// <summary>
        /// Returns the last (most current) section television inspection of the last section located at the same
        /// external key as of the current section object.
        /// </summary>
        /// <returns>A SecInsp object representing the last (most current) section television inspection.</returns>
        SECINSP GetSectionTVInspection();
        /// <summary>
        /// Returns the last (most current) current section inspection of the last section located at the same
        /// external key as of the current section object.
        /// </summary>
        /// <returns>A SecInsp object representing the last (most current) section inspection.</returns>
        SECINSP GetSectionInspection();

        /// <summary>
        /// The type is a free string, unlike the fixed cleaning and TV variants.
        /// </summary>
        SECINSP GetSectionInspectionByType(string type);
        /// <summary>
        /// Returns the last (most current) current section observation of the last section located at the same
        /// external key as of the current section object.
        /// </summary>
        /// <returns>A SecObs object representing the last (most current) section observation.</returns>
        SECOBS GetSectionObservation();
        /// <summary>
        /// Returns the last (most current) lateral of the current lateral object.
        /// </summary>
        /// <returns>A Section object representing the last (most current) lateral.</returns>
        SECTION GetLateral();
        /// <summary>
        /// Returns the last (most current) lateral cleaning inspection of the current and last laterals.
        /// </summary>
        /// <returns>A SecInsp object representing the last (most current) lateral cleaning inspection.</returns>
        SECINSP GetLateralCleaningInspection();
        /// <summary>
        /// Returns the last (most current) lateral television inspection of the current and last lateral.
        /// </summary>
        /// <returns>A SecInsp object representing the last (most current) lateral television inspection.</returns>
        SECINSP GetLateralTVInspection();
        /// <summary>
        /// Returns the last (most current) current lateral inspection of the current and last lateral.
        /// </summary>
        /// <returns>A SecInsp object representing the last (most current) lateral inspection.</returns>
        SECINSP GetLateralInspection();

        /// <summary>
        /// This is the lateral counterpart of GetSectionInspectionByType and also takes a free type
        /// string.
        /// </summary>
        SECINSP GetLateralInspectionByType(string type);
        /// <summary>
        /// Returns the last (most current) current lateral observation of the last lateral section located at
        /// the same external key as of the current lateral object.
        /// </summary>
        /// <returns>A SecObs object representing the last (most current) lateral observation.</returns>
        SECOBS GetLateralObservation();
        /// <summary>
        /// Returns the last node located at the same external location as the current node.
        /// </summary>
        /// <returns>A Node object representing the last node at the same external key.</returns>
        NODE GetNode();
        /// <summary>
        /// Returns the last node inspection of the last node located at the same external key
        /// as the current node.
        /// </summary>
        /// <returns>A NodeInspection object representing the last node inspection at the current node.</returns>
        NODINSP GetNodeInspection();
        /// <summary>
        /// Returns the last node television inspection of the last node located at the same external key
        /// as the current node.
        /// </summary>
        /// <returns>A NodeInspection object representing the last node television inspection at the current node.</returns>
        NODINSP GetNodeTVInspection();
        /// <summary>
        /// Returns the last node cleaning inspection of the last node located at the same external key
        /// as the current node.
        /// </summary>
        /// <returns>A NodeInspection object representing the last node cleaning inspection at the current node.</returns>
        NODINSP GetNodeCleaningInspection();

        /// <summary>
        /// This is the node counterpart of the by-type lookups, with the type passed as a string.
        /// </summary>
        NODINSP GetNodeInspectionByType(string type);
        /// <summary>
        /// Returns the last node observation of the last node inspection of the last node located at the same external key
        /// as the current node.
        /// </summary>
        /// <returns>A NodeObservation object representing the last node observation at the current node.</returns>
        NODOBS GetNodeObservation();
        /// <summary>
        /// Returns all historic node entries of the last node located at the same external key
        /// as the current node.
        /// </summary>
        /// <returns>List of NodeEntry objects representing all node entries of the node history at the current node.</returns>
        IEnumerable<NODENTRY> GetNodeEntries();
        /// <summary>
        /// Returns the history of node identifiers of the last node located at the same external key
        /// as the current node.
        /// </summary>
        /// <returns>An enumerable of guids representing the node history of the current node.</returns>
        IEnumerable<Guid> GetNodeIds();
        /// <summary>
        /// Returns the history of section identifiers of the last section located at the same external key
        /// as the current section.
        /// </summary>
        /// <param name="laterals">If true returns the section ids of laterals.</param>
        /// <returns>An enumerable of guids representing the section history of the current section.</returns>
        IEnumerable<Guid> GetSectionIds(bool laterals);
    }
}
