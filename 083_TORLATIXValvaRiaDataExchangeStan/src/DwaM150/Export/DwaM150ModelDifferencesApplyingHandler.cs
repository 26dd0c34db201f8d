/*
 * Strips fields from an already built DWA-M 150 model, depending on the schema recorded in its
 * first FD record. The handler reads the model from the context and checks FD002 of the first FD
 * item of the first input file. It then runs either the schema B pass or the schema A pass over
 * every input file. Each pass walks the HG items with their HI children and the KG items with
 * their KI children, setting selected fields to null; schema A also drops the HZ and KZ child
 * collections. The model must already be stored in the context, and it is changed in place.
 */
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.DwaM150.Entities;
using SchemaType = TORLATIX.ValvaRia.DataExchange.Standards.DwaM150.Entities.schemaType;

namespace TORLATIX.ValvaRia.DataExchange.Standards.DwaM150.Export
{
	public class DwaM150ModelDifferencesApplyingHandler : DataExchangeHandler
	{
		public DwaM150ModelDifferencesApplyingHandler(DataExchangeHandler successor) : base(successor)
		{
		}

		/// <summary>
		/// The two checks are separate ifs, but FD002 holds a single value, so at most one pass
		/// runs. For any schema value other than A or B, the model is left as built.
		/// </summary>
		protected override void HandleRequestInternal(DataExchangeContext context)
		{
			var standardModel = context.GetStandardModel<DwaM150StandardModel>();
			// Requires at least one input file whose ItemsFd has at least one item; the indexing
			// fails on an empty model. The schema read here is applied to all files, even if later
			// files carry a different FD002.
			var firstFile = standardModel.InputFiles[0];

			if (firstFile.ItemsFd[0].FD002 == SchemaType.B)
			{
				ApplySchemaB(standardModel);
			}
			if (firstFile.ItemsFd[0].FD002 == SchemaType.A)
			{
				ApplySchemaA(standardModel);
			}
		}

		/// <summary>
		/// For each input file the HG tree is processed before the KG tree. The two trees are
		/// independent, so this order does not change the result.
		/// </summary>
		private void ApplySchemaB(DwaM150StandardModel standardModel)
		{
			foreach (DATA file in standardModel.InputFiles)
			{
				ApplySchemaBItemsHg(file);
				ApplySchemaBItemsKg(file);
			}
		}

		/// <summary>
		/// A file with no HG list is skipped, and null HI or HZ lists are skipped as well, so
		/// partially filled trees are accepted.
		/// </summary>
		private void ApplySchemaBItemsHg(DATA file)
		{
			if (file.ItemsHg == null)
			{
				return;
			}

			foreach (DATAHG hg in file.ItemsHg)
			{
				hg.HG002 = null;
				hg.HG105 = null;
				hg.HG107 = null;
				hg.HG108 = null;
				hg.HG303 = null;
				hg.HG311 = null;
				hg.HG312 = null;

				hg.HG402 = null;
				hg.HG403 = null;
				hg.HG405 = null;
				hg.HG406 = null;
				hg.HG408 = null;
				hg.HG409 = null;
				hg.HG410 = null;
				hg.HG411 = null;

				if (hg.HI != null)
				{
					foreach (DATAHGHI hi in hg.HI)
					{
						hi.HI003 = null;
						hi.HI106 = null;
						hi.HI108 = null;
						hi.HI110 = null;

						hi.HI204 = null;
						hi.HI205 = null;
						hi.HI206 = null;
						hi.HI207 = null;
						hi.HI208 = null;
						hi.HI209 = null;
						hi.HI210 = null;
						hi.HI211 = null;
						hi.HI212 = null;
						hi.HI213 = null;
						hi.HI214 = null;
						hi.HI215 = null;
						hi.HI216 = null;
						hi.HI217 = null;

						if (hi.HZ != null)
						{
							// Under schema B the HZ items are kept, and only some of their fields
							// are cleared.
							foreach (DATAHGHIHZ hz in hi.HZ)
							{
								hz.HZ012 = null;
								hz.HZ016 = null;
								hz.HZ204 = null;
								hz.HZ205 = null;
								hz.HZ206 = null;
								hz.HZ207 = null;
								hz.HZ208 = null;
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// KI entries keep their KZ children, which this pass does not touch, unlike the schema A
		/// pass.
		/// </summary>
		private void ApplySchemaBItemsKg(DATA file)
		{
			if (file.ItemsKg == null)
			{
				return;
			}

			foreach (DATAKG kg in file.ItemsKg)
			{
				kg.KG002 = null;
				kg.KG105 = null;
				kg.KG107 = null;
				kg.KG108 = null;
				kg.KG303 = null;
				kg.KG316 = null;
				kg.KG317 = null;
				kg.KG318 = null;
				kg.KG319 = null;
				kg.KG320 = null;
				kg.KG325 = null;

				kg.KG402 = null;
				kg.KG403 = null;
				kg.KG405 = null;
				kg.KG406 = null;
				kg.KG408 = null;
				kg.KG409 = null;

				if (kg.KI != null)
				{
					foreach (DATAKGKI ki in kg.KI)
					{
						ki.KI003 = null;
						ki.KI006 = null;
						ki.KI008 = null;
						ki.KI009 = null;

						ki.KI106 = null;
						ki.KI108 = null;
						ki.KI110 = null;
						ki.KI119 = null;
						ki.KI120 = null;
						ki.KI121 = null;
						ki.KI122 = null;

						ki.KI204 = null;
						ki.KI205 = null;
						ki.KI206 = null;
						ki.KI207 = null;
						ki.KI208 = null;
						ki.KI209 = null;
						ki.KI210 = null;
						ki.KI211 = null;
						ki.KI212 = null;
						ki.KI213 = null;
						ki.KI214 = null;
						ki.KI215 = null;
						ki.KI216 = null;
						ki.KI217 = null;
					}
				}
			}
		}

		/// <summary>
		/// Uses the same per-file order as the schema B pass: HG first, then KG.
		/// </summary>
		private void ApplySchemaA(DwaM150StandardModel standardModel)
		{
			foreach (DATA file in standardModel.InputFiles)
			{
				ApplySchemaAItemsHg(file);
				ApplySchemaAItemsKg(file);
			}
		}

		/// <summary>
		/// The HG fields cleared here are the same as under schema B, but the HI sets differ. For
		/// example, HI108 is cleared only under schema B, while HI101 to HI105 are cleared only
		/// here.
		/// </summary>
		private void ApplySchemaAItemsHg(DATA file)
		{
			if (file.ItemsHg == null)
			{
				return;
			}

			foreach (DATAHG hg in file.ItemsHg)
			{
				hg.HG002 = null;
				hg.HG105 = null;
				hg.HG107 = null;
				hg.HG108 = null;
				hg.HG303 = null;
				hg.HG311 = null;
				hg.HG312 = null;

				hg.HG402 = null;
				hg.HG403 = null;
				hg.HG405 = null;
				hg.HG406 = null;
				hg.HG408 = null;
				hg.HG409 = null;
				hg.HG410 = null;
				hg.HG411 = null;

				if (hg.HI != null)
				{
					foreach (DATAHGHI hi in hg.HI)
					{
						hi.HI003 = null;
						hi.HI004 = null;
						hi.HI005 = null;
						hi.HI006 = null;
						hi.HI008 = null;

						hi.HI101 = null;
						hi.HI102 = null;
						hi.HI103 = null;
						hi.HI104 = null;
						hi.HI105 = null;
						hi.HI106 = null;
						hi.HI107 = null;
						hi.HI110 = null;
						hi.HI111 = null;
						hi.HI112 = null;
						hi.HI113 = null;
						hi.HI114 = null;
						hi.HI115 = null;
						hi.HI116 = null;
						hi.HI117 = null;

						hi.HI201 = null;
						hi.HI202 = null;
						hi.HI203 = null;
						hi.HI204 = null;
						hi.HI205 = null;
						hi.HI206 = null;
						hi.HI207 = null;
						hi.HI208 = null;
						hi.HI209 = null;
						hi.HI210 = null;
						hi.HI211 = null;
						hi.HI212 = null;
						hi.HI213 = null;
						hi.HI214 = null;
						hi.HI215 = null;
						hi.HI216 = null;
						hi.HI217 = null;
						hi.HI999 = null;

						// The whole HZ collection is dropped rather than cleared field by field,
						// so no HZ data under this HI entry reaches the export.
						hi.HZ = null;
					}
				}
			}
		}

		/// <summary>
		/// Clears every KG field that schema B clears, plus others such as KG008, KG009 and KG304.
		/// The KI sets differ: KI009, KI108, KI121 and KI122 are cleared only under schema B.
		/// </summary>
		private void ApplySchemaAItemsKg(DATA file)
		{
			if (file.ItemsKg == null)
			{
				return;
			}

			foreach (DATAKG kg in file.ItemsKg)
			{
				kg.KG002 = null;
				kg.KG008 = null;
				kg.KG009 = null;
				kg.KG105 = null;
				kg.KG107 = null;
				kg.KG108 = null;
				kg.KG303 = null;
				kg.KG304 = null;
				kg.KG307 = null;
				kg.KG308 = null;
				kg.KG309 = null;
				kg.KG310 = null;
				kg.KG311 = null;
				kg.KG312 = null;
				kg.KG313 = null;
				kg.KG314 = null;
				kg.KG315 = null;
				kg.KG316 = null;
				kg.KG317 = null;
				kg.KG318 = null;
				kg.KG319 = null;
				kg.KG320 = null;
				kg.KG323 = null;
				kg.KG324 = null;
				kg.KG325 = null;

				kg.KG402 = null;
				kg.KG403 = null;
				kg.KG405 = null;
				kg.KG406 = null;
				kg.KG408 = null;
				kg.KG409 = null;

				if (kg.KI != null)
				{
					foreach (DATAKGKI ki in kg.KI)
					{
						ki.KI003 = null;
						ki.KI004 = null;
						ki.KI005 = null;
						ki.KI006 = null;
						ki.KI008 = null;

						ki.KI101 = null;
						ki.KI102 = null;
						ki.KI103 = null;
						ki.KI104 = null;
						ki.KI105 = null;
						ki.KI106 = null;
						ki.KI107 = null;
						ki.KI109 = null;
						ki.KI110 = null;
						ki.KI111 = null;
						ki.KI112 = null;
						ki.KI113 = null;
						ki.KI114 = null;
						ki.KI115 = null;
						ki.KI116 = null;
						ki.KI117 = null;
						ki.KI118 = null;
						ki.KI119 = null;
						ki.KI120 = null;

						ki.KI201 = null;
						ki.KI202 = null;
						ki.KI203 = null;
						ki.KI204 = null;
						ki.KI205 = null;
						ki.KI206 = null;
						ki.KI207 = null;
						ki.KI208 = null;
						ki.KI209 = null;
						ki.KI210 = null;
						ki.KI211 = null;
						ki.KI212 = null;
						ki.KI213 = null;
						ki.KI214 = null;
						ki.KI215 = null;
						ki.KI216 = null;
						ki.KI217 = null;
						ki.KI999 = null;

						// KZ is dropped as a whole, in the same way as HZ in the HG pass.
						ki.KZ = null;
					}
				}
			}
		}
	}
}
