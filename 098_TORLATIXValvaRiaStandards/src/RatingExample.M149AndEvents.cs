/*
 * Builds sample pipe sections for rating, starts a rating run from a button, and shows the rating
 * results on the form as they arrive. The two M149 builders set the form-wide flags
 * singleScoreSystem and isDWA_M149 before they return a record. Example_UpdateFormControlFromBkgnd
 * later reads those flags to decide which text boxes to fill, so the builder called last decides
 * the display layout. The evaluator raises defect, object and system events. Each handler hands
 * its record to a new RatingExampleInvoker, which in turn calls the update method. button1_Click
 * clears the evaluator, pushes one section, binds its defects to the grid and then rates it.
 */
namespace TORLATIX.ValvaRia.Standards
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;

    public partial class RatingExample : Form
    {
        #region models

        /// <summary>
        /// Returns a section with 19 defects pushed in order. Their decimal positions never
        /// decrease, running from 0.0 to 42.2, and their last constructor argument counts 1 to 19.
        /// Nothing is rated here; the caller must push the record into the evaluator.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private ObjectRecord ExampleDWA_M149_2()
        {
            //how to set up system parameters
            singleScoreSystem = false;
            // The flags are set here, not by the caller, so building this example also switches
            // the display branch in Example_UpdateFormControlFromBkgnd to the M149 layout.
            isDWA_M149 = true;

            //pipe segment/section
            //partially damaged
            ObjectRecord objectRecord = new ObjectRecord(Guid.NewGuid(), 0, 400, 42.4, 1, "", "", "", "2012-05-18", "2012-05-18", false, false, 1, 0, ConstructionType.Unknown, 1, 0.5);

            //add defects
            DefectRecord defect = new DefectRecord(Guid.NewGuid(), new Decimal(0.0), "2.0", 1);
            // Most defects below set Clock1 and Clock2 together. Several leave Clock2 at 0, and
            // only some set Quant1 or AtJoint.
            defect.Clock1 = 0;
            defect.Clock2 = 0;
            objectRecord.Push(defect);

            // Pairs through ContinuousDefectNo with the "1.6" entry at 42.2 that carries the same
            // number "2.6". Defects 3 and 6 share "3.1", defects 5 and 7 share "3.51", and defects
            // 14 and 17 share "3.33". In each pair the "E-AL-AGZ" entry comes first.
            defect = new DefectRecord(Guid.NewGuid(), new Decimal(0.0), "AKorrosion (leicht)", 2);
            defect.ContinuousDefect = "E-AL-AGZ";
            defect.ContinuousDefectNo = "2.6";
            defect.Clock1 = 5;
            defect.Clock2 = 7;
            objectRecord.Push(defect);

            defect = new DefectRecord(Guid.NewGuid(), new Decimal(2.4), "BProfilverformung", 3);
            defect.ContinuousDefect = "E-AL-AGZ";
            defect.ContinuousDefectNo = "3.1";
            defect.Clock1 = 12;
            defect.Clock2 = 0;
            defect.Quant1 = 1.9;
            objectRecord.Push(defect);

            // Unlike the pairs around it, this defect has no ContinuousDefect value, so it stands
            // alone at 4.6.
            defect = new DefectRecord(Guid.NewGuid(), new Decimal(4.6), "AKorrosion (leicht)", 4);
            defect.Clock1 = 2;
            defect.Clock2 = 0;
            defect.Quant1 = 100;
            objectRecord.Push(defect);

            defect = new DefectRecord(Guid.NewGuid(), new Decimal(6.0), "BProfilverformung", 5);
            defect.ContinuousDefect = "E-AL-AGZ";
            defect.ContinuousDefectNo = "3.51";
            defect.Clock1 = 9;
            defect.Clock2 = 0;
            defect.Quant1 = 1.9;
            objectRecord.Push(defect);

            defect = new DefectRecord(Guid.NewGuid(), new Decimal(8.7), "BProfilverformung", 6);
            defect.ContinuousDefect = "1.6";
            defect.ContinuousDefectNo = "3.1";
            defect.Clock1 = 12;
            defect.Clock2 = 0;
            defect.Quant1 = 1.9;
            objectRecord.Push(defect);

            defect = new DefectRecord(Guid.NewGuid(), new Decimal(11.3), "BProfilverformung", 7);
            defect.ContinuousDefect = "1.6";
            defect.ContinuousDefectNo = "3.51";
            defect.Clock1 = 9;
            defect.Clock2 = 0;
            defect.Quant1 = 1.9;
            objectRecord.Push(defect);

            // Defects 8 and 9 share position 11.3 with defect 7, so three records sit at one
            // distance. Defects 10 and 11 likewise share 15.1.
            defect = new DefectRecord(Guid.NewGuid(), new Decimal(11.3), "DWasser", 8);
            defect.Clock1 = 1;
            defect.Clock2 = 0;
            defect.Quant1 = 100;
            objectRecord.Push(defect);

            defect = new DefectRecord(Guid.NewGuid(), new Decimal(11.3), "CInfiltration - Tropfen", 9);
            defect.Clock1 = 1;
            defect.Clock2 = 0;
            objectRecord.Push(defect);

            defect = new DefectRecord(Guid.NewGuid(), new Decimal(15.1), "DWasser", 10);
            defect.Clock1 = 11;
            defect.Clock2 = 0;
            defect.Quant1 = 100;
            objectRecord.Push(defect);

            defect = new DefectRecord(Guid.NewGuid(), new Decimal(15.1), "CInfiltration - Tropfen", 11);
            defect.Clock1 = 11;
            defect.Clock2 = 0;
            objectRecord.Push(defect);

            // One of the few AtJoint defects in this example, with nonzero values for both Clock1
            // and Clock2.
            defect = new DefectRecord(Guid.NewGuid(), new Decimal(18.1), "OK In Schachtnähe", 12);
            defect.Clock1 = 10;
            defect.Clock2 = 3;
            defect.Quant1 = 15;
            defect.AtJoint = true;
            objectRecord.Push(defect);

            defect = new DefectRecord(Guid.NewGuid(), new Decimal(23.5), "AKorrosion (leicht)", 13);
            defect.Clock1 = 2;
            defect.Clock2 = 0;
            defect.Quant1 = 100;
            objectRecord.Push(defect);

            defect = new DefectRecord(Guid.NewGuid(), new Decimal(24.8), "BProfilverformung", 14);
            defect.ContinuousDefect = "E-AL-AGZ";
            defect.ContinuousDefectNo = "3.33";
            defect.Clock1 = 3;
            defect.Clock2 = 0;
            defect.Quant1 = 1.9;
            objectRecord.Push(defect);

            defect = new DefectRecord(Guid.NewGuid(), new Decimal(26.0), "OK In Schachtnähe", 15);
            defect.Clock1 = 10;
            defect.Clock2 = 12;
            defect.Quant1 = 10;
            defect.AtJoint = true;
            objectRecord.Push(defect);

            defect = new DefectRecord(Guid.NewGuid(), new Decimal(29.9), "AKorrosion (leicht)", 16);
            defect.Clock1 = 10;
            defect.Clock2 = 0;
            defect.Quant1 = 100;
            objectRecord.Push(defect);

            defect = new DefectRecord(Guid.NewGuid(), new Decimal(35.6), "BProfilverformung", 17);
            defect.ContinuousDefect = "1.6";
            defect.ContinuousDefectNo = "3.33";
            defect.Clock1 = 3;
            defect.Clock2 = 0;
            defect.Quant1 = 1.9;
            objectRecord.Push(defect);

            // Closes the "2.6" pair opened by defect 2, which sits at position 0.0.
            defect = new DefectRecord(Guid.NewGuid(), new Decimal(42.2), "AKorrosion (leicht)", 18);
            defect.ContinuousDefect = "1.6";
            defect.ContinuousDefectNo = "2.6";
            defect.Clock1 = 5;
            defect.Clock2 = 7;
            objectRecord.Push(defect);

            // The final record shares position 42.2 with defect 18.
            defect = new DefectRecord(Guid.NewGuid(), new Decimal(42.2), "HAnderes", 19);
            defect.Clock1 = 0;
            defect.Clock2 = 0;
            objectRecord.Push(defect);

            return objectRecord;
        }

        /// <summary>
        /// Builds a smaller section with ten defects between positions 0.0 and 23.97. The same
        /// number, 23.97, is passed as the fourth constructor argument. Its flags match
        /// ExampleDWA_M149_2, so either builder leads to the same display branch.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private ObjectRecord ExampleDWA_M149_3()
        {
            //how to set up system parameters
            singleScoreSystem = false;
            // Setting the flags here keeps this example consistent with ExampleDWA_M149_2,
            // whichever of the two runs first.
            isDWA_M149 = true;

            //pipe segment/section
            ObjectRecord objectRecord = new ObjectRecord(Guid.NewGuid(), 0, 0,
                23.97, 1, "", "", "", "2012-05-18",
                "2012-05-18", false, false, 0,
                0, ConstructionType.Unknown, 0, 0.5);

            //add defects
            DefectRecord defect = new DefectRecord(Guid.NewGuid(), new Decimal(0.0), "2.0", 1);
            // The first defect sits at 0.0 with both clock values 0, the same opening pattern
            // ExampleDWA_M149_2 uses.
            defect.Clock1 = 0;
            defect.Clock2 = 0;
            objectRecord.Push(defect);

            // Four "BRohrstellung" records at 2.4, 3.37, 6.4 and 10.25 each use Clock1 = Clock2 =
            // 12 with AtJoint set.
            defect = new DefectRecord(Guid.NewGuid(), new Decimal(2.4), "BRohrstellung", 2);
            defect.Clock1 = 12;
            defect.Clock2 = 12;
            defect.AtJoint = true;
            objectRecord.Push(defect);

            defect = new DefectRecord(Guid.NewGuid(), new Decimal(3.37), "BRohrstellung", 3);
            defect.Clock1 = 12;
            defect.Clock2 = 12;
            defect.AtJoint = true;
            objectRecord.Push(defect);

            // Shares position 4.36 with the next defect, which opens the continuous pair.
            defect = new DefectRecord(Guid.NewGuid(), new Decimal(4.36), "BChanging diameter", 4);
            defect.Clock1 = 7;
            defect.Clock2 = 9;
            defect.AtJoint = true;
            objectRecord.Push(defect);

            // Opens a continuous pair that is closed at 17.37 by the "1.6" entry with the same
            // number "2.6". Both entries set Quant1 to 50.
            defect = new DefectRecord(Guid.NewGuid(), new Decimal(4.36), "BProfile alteration (gradual)", 5);
            defect.Clock1 = 0;
            defect.Clock2 = 0;
            defect.Quant1 = 50;
            defect.ContinuousDefect = "E-AL-AGZ";
            defect.ContinuousDefectNo = "2.6";
            objectRecord.Push(defect);

            defect = new DefectRecord(Guid.NewGuid(), new Decimal(6.4), "BRohrstellung", 6);
            defect.Clock1 = 12;
            defect.Clock2 = 12;
            defect.AtJoint = true;
            objectRecord.Push(defect);

            // The only defect here that combines Quant1 with AtJoint.
            defect = new DefectRecord(Guid.NewGuid(), new Decimal(9.48), "BÜbergang d-t", 7);
            defect.Clock1 = 6;
            defect.Clock2 = 9;
            defect.Quant1 = 60;
            defect.AtJoint = true;
            objectRecord.Push(defect);

            defect = new DefectRecord(Guid.NewGuid(), new Decimal(10.25), "BRohrstellung", 8);
            defect.Clock1 = 12;
            defect.Clock2 = 12;
            defect.AtJoint = true;
            objectRecord.Push(defect);

            defect = new DefectRecord(Guid.NewGuid(), new Decimal(17.37), "BProfile alteration (gradual)", 9);
            defect.Clock1 = 0;
            defect.Clock2 = 0;
            defect.Quant1 = 50;
            defect.ContinuousDefect = "1.6";
            defect.ContinuousDefectNo = "2.6";
            objectRecord.Push(defect);

            // The last defect's position equals the fourth constructor argument above, 23.97.
            defect = new DefectRecord(Guid.NewGuid(), new Decimal(23.97), "HAnderes", 10);
            defect.Clock1 = 0;
            defect.Clock2 = 0;
            objectRecord.Push(defect);

            return objectRecord;
        }

        /// <summary>
        /// Ignores the click while a rating is in progress, so a second click cannot clear the
        /// evaluator partway through a run.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void button1_Click(Object sender, EventArgs e)
        {
            if (eval.Running())
                return;
            // Clear runs before Push so that results from an earlier section do not mix into this
            // run.
            eval.Clear();
            ObjectRecord o = eval.Push(ExamplePACP4_2());
            // The grid is bound before Rate runs. Refreshes triggered by DefectRecord events
            // during rating therefore show the pushed section's defects.
            defectRecordBindingSource.DataSource = o.Defects;
            dataGridView1.DataSource = defectRecordBindingSource;
            // Rate returns the system-level record. Its Score and Grade are read into locals after
            // the run finishes.
            SystemRecord systemRecord = eval.Rate();
            decimal totalScore = systemRecord.Score;
            decimal totalGrade = systemRecord.Grade;

        }

        /// <summary>
        /// Handles catalog module errors by showing a message box.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Catalog_ModuleError(object sender, CatalogError err, ref ErrorBehavior behavior)
        {
            // The level is read into a local, but it does not change the response: every error
            // gets the same message box and behavior.
            ErrorLevel errorLevel = err.ErrLevel;

            // Module is read through the CatalogError type rather than through err, so the text
            // names whatever that static member holds.
            MessageBox.Show(err.Message + " at " + CatalogError.Module.ToString());
            // behavior is a ref parameter, so this assignment is what the caller sees after the
            // handler returns.
            behavior = ErrorBehavior.Undefined;
        }

        #endregion models

        #region events

        /// <summary>
        /// Example of model results publishing
        /// from background to the UI
        ///
        /// This method is called by the model evaluator
        /// through the callback RatingExampleInvoker class
        /// </summary>
        /// <param name="record">maintained by the model evaluator</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Example_UpdateFormControlFromBkgnd(RatingRecord record)
        {
            // Dispatch compares exact runtime types with GetType().Equals. A record whose type
            // derives from one of these three matches no branch and only triggers the sleep at the
            // end.
            if (record.GetType().Equals(typeof(SystemRecord)))
            {
                // In ATV_M143 mode the system totals are skipped, so textBox19 keeps the
                // OperatingPeak written by the object branch.
                if (!isATV_M143)
                {
                    textBox19.Text = record.Score.ToString();
                    textBox18.Text = record.Grade.ToString();
                }
            }
            else if (record.GetType().Equals(typeof(ObjectRecord)))
            {
                // The Score and Grade indexer keys are read in every object layout. The later
                // branches fill different text boxes.
                textBox1.Text = record["Score"].ToString();
                textBox2.Text = record["Grade"].ToString();
                //these extra fields have been added previously ...
                if (singleScoreSystem)
                {
                    textBox3.Text = ((ObjectRecord)record).SysDefCount.ToString();
                    textBox4.Text = ((ObjectRecord)record).SysMaxScore.ToString();
                    textBox5.Text = ((ObjectRecord)record).SysDefPeak.ToString();
                    textBox6.Text = ((ObjectRecord)record).SysDefMean.ToString();
                    textBox7.Text = ((ObjectRecord)record).SysMaxGrade.ToString();
                    textBox20.Text = ValvaRiaStandards.CoreLib.ToDecimal(((ObjectRecord)record).SysDefLength, 2, new Decimal(0)).ToString();
                    // This nested check writes after the general single-score fields. textBox5
                    // therefore ends up with OperatingTotal instead of SysDefPeak.
                    if (isATV_M143)
                    {
                        textBox5.Text = ((ObjectRecord)record).OperatingTotal.ToString();
                        textBox19.Text = ((ObjectRecord)record).OperatingPeak.ToString();
                    }
                }
                else if (isDWA_M149)
                {
                    // In M149 mode textBox19 receives the object's SysMaxScore. A later
                    // SystemRecord event overwrites it with the system Score unless isATV_M143 is
                    // set.
                    textBox4.Text = record["CountStructural"].ToString();//Structural score
                    textBox7.Text = record["SumOperationalTotal"].ToString();//operating total
                    textBox11.Text = record["CountOperational"].ToString();//Operating count
                    textBox8.Text = record["MaxOperationalPeak"].ToString();//Operating peak
                    textBox16.Text = record["SumStructuralTotal"].ToString();//structural total
                    textBox13.Text = record["MaxStructuralPeak"].ToString();//Structural peak
                    textBox19.Text = ((ObjectRecord)record).SysMaxScore.ToString();
                }
                else
                { //100# PACP
                    // The final branch fills a wider grid of boxes. Some keys appear twice:
                    // SumStructural goes to textBox7 and textBox13, and SumStructuralScore goes to
                    // textBox15 and textBox22.
                    textBox3.Text = record["CountVideo"].ToString();
                    textBox4.Text = record["CountStructural"].ToString();
                    textBox5.Text = record["SumOperationalTotal"].ToString();
                    textBox6.Text = record["SumVideoGradeX"].ToString();
                    textBox7.Text = record["SumStructural"].ToString();

                    textBox12.Text = record["MaxVideoPeak"].ToString();
                    textBox11.Text = record["CountOperational"].ToString();
                    textBox10.Text = record["MaxOperationalPeak"].ToString();
                    // textBox9 and textBox6 both show SumVideoGradeX. Only textBox9 passes it
                    // through CoreLib.ToDecimal with 2 and zero.
                    textBox9.Text = ValvaRiaStandards.CoreLib.ToDecimal(record["SumVideoGradeX"], 2, new Decimal(0)).ToString();
                    textBox8.Text = record["SumOperational"].ToString();
                    textBox21.Text = record["SumVideoScore"].ToString();

                    textBox17.Text = record["MaxStructuralPeak"].ToString();
                    textBox16.Text = record["CountStructural"].ToString();
                    textBox15.Text = record["SumStructuralScore"].ToString();
                    textBox14.Text = ValvaRiaStandards.CoreLib.ToDecimal(record["SumStructuralGradeX"], 2, new Decimal(0)).ToString();
                    textBox13.Text = record["SumStructural"].ToString();
                    textBox22.Text = record["SumStructuralScore"].ToString();
                }
            }
            else if (record.GetType().Equals(typeof(DefectRecord)))
            {
                // Defect events only repaint the grid. The defect values reach it through the
                // binding set up in button1_Click.
                dataGridView1.Refresh();
            }

            //recommend this method to sleep for a while
            System.Threading.Thread.Sleep(10);
        }

        /// <summary>
        /// An example of model calculated defect
        /// event being intercepted in the UI
        ///
        /// </summary>
        /// <param name="sender">Evaluator</param>
        /// <param name="record">private to the model evaluator</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Example_DefectCalculated(object sender, DefectRecord record)
        {
            // The cast throws InvalidCastException if the event is raised with any sender other
            // than an Evaluator.
            Evaluator obj = (Evaluator)sender;

            // A new invoker is created for each event, so nothing held by an invoker carries over
            // from one record to the next.
            RatingExampleInvoker invoker = new RatingExampleInvoker(this);
            invoker.Run(record);
        }

        /// <summary>
        /// An example of model calculated object event
        /// being intercepted in the UI
        /// </summary>
        /// <param name="sender">Evaluator</param>
        /// <param name="record">private to the model evaluator</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Example_ObjectCalculated(object sender, ObjectRecord record)
        {
            // Same pattern as the defect handler, applied once per rated object record.
            Evaluator obj = (Evaluator)sender;

            RatingExampleInvoker invoker = new RatingExampleInvoker(this);
            invoker.Run(record);
        }

        /// <summary>
        /// An example of model calculated system event
        /// being intercepted in the UI
        /// </summary>
        /// <param name="sender">Evaluator</param>
        /// <param name="record">private to the model evaluator</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Example_SystemCalculated(object sender, SystemRecord record)
        {
            // The system event follows the same path. Its record reaches the SystemRecord branch
            // of the update method.
            Evaluator obj = (Evaluator)sender;
            RatingExampleInvoker invoker = new RatingExampleInvoker(this);
            invoker.Run(record);
        }

        #endregion events

        /// <summary>
        /// Clean up any resources being used
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            // components is disposed only on the explicit-dispose path and only if it was created.
            // base.Dispose still runs on every call.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
