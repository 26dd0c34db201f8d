/*
 * Maps an observation code's nullable clock positions onto the integer XML elements CL1 and CL2,
 * writing CL2 only when a second position exists.
 */
using System;

namespace TORLATIX.ValvaRia.DataExchange.Standards.BEFDSS.Entities
{
    public class BDA : ObservationCode
    {
        #region Constructors

        public BDA()
            : base()
        {

        }
        public BDA(string codeChar4, string codeChar5, string codeChar6)
            : base(codeChar4, codeChar5, codeChar6)
        {

        }

        #endregion
        
        #region XML Mapping

        public override ItemChoiceType ChoiceType
        {
            get
            {
                return ItemChoiceType.BDA;
            }
        }

        /// <summary>
        /// A missing ClockPos1 reads as 0.
        /// </summary>
        public int CL1
        {
            get { return this.ClockPos1 ?? default(int); }
            set { this.ClockPos1 = value; }
        }

        public int CL2
        {
            get { return this.ClockPos2 ?? default(int); }
            set { this.ClockPos2 = value; }
        }

        /// <summary>
        /// CL2 is left out of the XML while ClockPos2 is null, so a missing second position is not
        /// written as 0.
        /// </summary>
        public Boolean ShouldSerializeCL2()
        {
            return this.ClockPos2 != null;
        }

        #endregion
    }
}
