/*
 * Exposes the evaluator's defect, object and system calculation notifications as delegate
 * properties hidden from designers and data binding, and declares two scoring callback shapes.
 */
using TORLATIX.Core;
using TORLATIX.ValvaRia.Catalog;
using TORLATIX.ValvaRia.Models.RatingModels;
using TORLATIX.ValvaRia.Scoring.RatingClasses;
using TORLATIX.ValvaRia.Scoring.Interfaces;

namespace TORLATIX.ValvaRia.Scoring
{
    public partial class Evaluator : IEvaluator
    {
        /// <summary>
        /// The getter returns the whole handler chain and the setter replaces it, so assigning here
        /// drops handlers already attached, and assigning null clears them.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.Bindable(false)]
        public Evaluator_DefectCalculated DefectCalculated { get => m_defCalculated; set => m_defCalculated = value; }

        private event Evaluator_ObjectCalculated m_objCalculated;

        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.Bindable(false)]
        public Evaluator_ObjectCalculated ObjectCalculated { get => m_objCalculated; set => m_objCalculated = value; }

        private event Evaluator_SystemCalculated m_sysCalculated;

        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.Bindable(false)]
        public Evaluator_SystemCalculated SystemCalculated { get => m_sysCalculated; set => m_sysCalculated = value; }

        delegate void ScoreByRange();
        /// <summary>
        /// Unlike ScoreByRange, takes the class identifier as a string.
        /// </summary>
        delegate void ScoreByClass(string classID);
    }
}
