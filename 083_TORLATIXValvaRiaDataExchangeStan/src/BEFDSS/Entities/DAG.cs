/*
 * Exposes the first quantification and the first clock position of a DAG observation code.
 * DAG_Q1_1 keeps no override field. Its setter writes VALUE_MM straight into Quantification1 as
 * text, and the null-conditional keeps a null argument from throwing. Its getter builds a new
 * Base_ValueMM from Quantification1 on every read.
 */
using TORLATIX.ValvaRia.DataExchange.Base.Common;
using System;
using System.Xml.Serialization;

namespace TORLATIX.ValvaRia.DataExchange.Standards.BEFDSS.Entities
{
    public class DAG : ObservationCode
    {
        public DAG() : base() { }
        public DAG(string codeChar4, string codeChar5, string codeChar6) : base(codeChar4, codeChar5, codeChar6) { }

        public override ItemChoiceType ChoiceType
        {
            get
            {
                return ItemChoiceType.DAG;
            }
        }

        public Base_ValueMM DAG_Q1_1 { get { return Base_ValueMM.Create(this.Quantification1); } set { this.Quantification1 = Convert.ToString(value?.VALUE_MM); } }

        public int CL1
        {
            get
            {
                return ClockPos1.GetValueOrDefault();
            }
            set
            {
                ClockPos1 = value;
            }
        }
    }
}
