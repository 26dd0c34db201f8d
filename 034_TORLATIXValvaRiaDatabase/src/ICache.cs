/*
 * Declares one lookup that returns an array of USRCOL entities for a template Guid.
 */
namespace TORLATIX.ValvaRia.Database {
    using System;
    
    
    public interface ICache {
        TORLATIX.ValvaRia.Data.EF.USRCOL[] GetTemplateUSRCOL(System.Guid templatePk);
    }
}
