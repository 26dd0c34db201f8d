using System.Collections.Generic;
using TORLATIX.ValvaRia.GraphDrawing.Model;

namespace TORLATIX.ValvaRia.GraphDrawing.StandardSpecific
{
	/// <summary>
	/// implementing classes do adjust the data that is to be drawn for a specific standard
	/// </summary>
	public interface IGraphExtension
	{
        /// <summary>
        /// text shown in the context menu for this extension
        /// </summary>
        string ContextMenuText { get; }
        
		/// <summary>
        /// Flag which is set when the extension is to be applied with next drawing and that should be reset back after a drawing was done
        /// </summary>
        bool IsActive { get; set; }

        /// <summary>
        /// Adjust observations to be drawn for a specific standard/usecase
        /// </summary>
        /// <param name="m_observationList">observations of a datarow</param>
        void AdjustDataForGraph(Section section, List<SectionObservation> m_observationList);
	}
}
