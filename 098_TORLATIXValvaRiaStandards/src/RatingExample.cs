/*
 * Builds fixed sample inputs for the rating form as in-memory records, with no database access.
 * Each of the five methods sets form-level flags, constructs one ObjectRecord and pushes
 * DefectRecords onto it in a fixed order, then returns it to the caller. All five set
 * singleScoreSystem to true, and the three ATV methods also set isATV_M143 to true. The flags stay
 * set after the method returns, so whichever example ran last decides their state. Each call makes
 * new Guids, so two calls never return records with equal ids.
 */
using System;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using TORLATIX.ValvaRia.Database;

namespace TORLATIX.ValvaRia.Standards
{
	public partial class RatingExample : Form
	{
		/// <summary>
		/// початкові дані до прикладу 4 ISYBAU-96
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		ObjectRecord ExampleISYBAU96_4()
		{
			// Признаки системы
			singleScoreSystem = true;

			// Конструктор
			ObjectRecord dbChannel = new ObjectRecord(
				Guid.NewGuid(),
				31.7,
				0,
				32.7,
				1,
				"",
				"Betonzement (0)",
				"Steinzeug (2)",
				"Steinzeug (2)",
				"Betonzement (0)",
				true,
				true,
				0,
				0,
				ConstructionType.Unknown,
				0,
				0
				);

			// Defects are pushed in ascending order of their second argument (-0.5 up to 32.2),
			// and the last argument numbers them 1 to 12 in the same order. Pushing them out of
			// order would break that pairing of position and sequence.
			dbChannel.Push(new DefectRecord(
				Guid.NewGuid(), -0.5, "BAK", 0, 0,
				null, null, null, null, null, null, null, null,
				false, null, null, 1));

			dbChannel.Push(new DefectRecord(
				Guid.NewGuid(), 0d, "BBD", 0, 0,
				null, null, null, null, null, null, null, null,
				false, null, null, 2));

			// Four BCA records at 5, 7, 8 and 12 carry the same value 5 in the eighth slot and
			// differ only by position and sequence number.
			dbChannel.Push(new DefectRecord(
				Guid.NewGuid(), 5d, "BCA", 0, 0,
				null, null, 5d, null, null, null, null, null,
				false, null, null, 3));

			dbChannel.Push(new DefectRecord(
				Guid.NewGuid(), 7d, "BCA", 0, 0,
				null, null, 5d, null, null, null, null, null,
				false, null, null, 4));

			dbChannel.Push(new DefectRecord(
				Guid.NewGuid(), 8d, "BCA", 0, 0,
				null, null, 5d, null, null, null, null, null,
				false, null, null, 5));

			dbChannel.Push(new DefectRecord(
				Guid.NewGuid(), 12d, "BCA", 0, 0,
				null, null, 5d, null, null, null, null, null,
				false, null, null, 6));

			// This record and the BAB at 27.5 carry 9 in the fourth slot, the only non-zero values
			// there in this example.
			dbChannel.Push(new DefectRecord(
				Guid.NewGuid(), 15d, "QT_Linings", 9, 0,
				null, null, null, null, null, null, null, null,
				false, null, null, 7));

			dbChannel.Push(new DefectRecord(
				Guid.NewGuid(), 17.5, "SAA", 0, 0,
				null, null, 30d, null, null, null, null, null,
				false, null, null, 8));

			dbChannel.Push(new DefectRecord(
				Guid.NewGuid(), 27.5, "BAB", 9, 0,
				null, null, null, null, null, null, null, null,
				false, null, null, 9));

			// The BAF position 31.7 matches the second ObjectRecord argument.
			dbChannel.Push(new DefectRecord(
				Guid.NewGuid(), 31.7, "BAF", 0, 0,
				null, null, null, null, null, null, null, null,
				false, null, null, 10));

			dbChannel.Push(new DefectRecord(
				Guid.NewGuid(), 32.2, "BAD", 0, 0,
				null, null, null, null, null, null, null, null,
				false, null, null, 11));

			// BAE shares position 32.2 with the BAD before it and is told apart by its sequence
			// number 12. Its eighth-slot value 32.7 equals the fourth ObjectRecord argument.
			dbChannel.Push(new DefectRecord(
				Guid.NewGuid(), 32.2, "BAE", 0, 0,
				null, null, 32.7, null, null, null, null, null,
				false, null, null, 12));

			// The returned record already holds all twelve defects, so the caller needs no further
			// Push calls.
			return dbChannel;
		}

		/// <summary>
		/// початкові дані до прикладу 5 ISYBAU-96
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		ObjectRecord ExampleISYBAU96_5()
		{
			// Признаки системы
			singleScoreSystem = true;

			// Конструктор
			ObjectRecord dbChannel = new ObjectRecord(
				Guid.NewGuid(),
				22.4,
				0,
				23.4,
				1,
				"",
				"Mixed Setting (11)",
				"",
				"Steinzeug (2)",
				"Betonzement (0)",
				true,
				true,
				0,
				0,
				ConstructionType.Unknown,
				0,
				0
				);

			// This opens with the same BAK at -0.5 and BBD at 0 pair as example 4.
			dbChannel.Push(new DefectRecord(
				Guid.NewGuid(), -0.5, "BAK", 0, 0,
				null, null, null, null, null, null, null, null,
				false, null, null, 1));

			dbChannel.Push(new DefectRecord(
				Guid.NewGuid(), 0d, "BBD", 0, 0,
				null, null, null, null, null, null, null, null,
				false, null, null, 2));

			// QAD and QADEx records come in pairs with the same material string. In this pair the
			// tenth-slot values differ (2 at 3.1, 4 at 9.5), unlike the ATV examples, where each
			// pair repeats its value.
			dbChannel.Push(new DefectRecord(
				Guid.NewGuid(), 3.1, "ADB", 0, 0,
				"QAD", "Steinzeug (2)", null, null, 2d, null, null, null,
				false, null, null, 3));

			dbChannel.Push(new DefectRecord(
				Guid.NewGuid(), 9.5, "ADB", 0, 0,
				"QADEx", "Steinzeug (2)", null, null, 4d, null, null, null,
				false, null, null, 4));

			dbChannel.Push(new DefectRecord(
				Guid.NewGuid(), 16.5, "BAB", 3, 0,
				null, null, null, null, null, null, null, null,
				false, null, null, 5));

			// This pair uses "Mixed Setting (11)", the seventh ObjectRecord argument, while the
			// first pair used "Steinzeug (2)", the ninth.
			dbChannel.Push(new DefectRecord(
				Guid.NewGuid(), 21.4, "ADB", 0, 0,
				"QAD", "Mixed Setting (11)", null, null, 2d, null, null, null,
				false, null, null, 6));

			dbChannel.Push(new DefectRecord(
				Guid.NewGuid(), 22.4, "ADB", 0, 0,
				"QADEx", "Mixed Setting (11)", null, null, 4d, null, null, null,
				false, null, null, 7));

			// BAF shares position 22.4 with the QADEx just before it and with the second
			// ObjectRecord argument. Its sequence number 8 places it after that QADEx.
			dbChannel.Push(new DefectRecord(
				Guid.NewGuid(), 22.4, "BAF", 0, 0,
				null, null, null, null, null, null, null, null,
				false, null, null, 8));

			dbChannel.Push(new DefectRecord(
				Guid.NewGuid(), 22.9, "BAD", 0, 0,
				null, null, null, null, null, null, null, null,
				false, null, null, 9));

			// As in example 4, BAE's eighth-slot value 23.4 repeats the fourth ObjectRecord
			// argument.
			dbChannel.Push(new DefectRecord(
				Guid.NewGuid(), 22.9, "BAE", 0, 0,
				null, null, 23.4, null, null, null, null, null,
				false, null, null, 10));

			// Ten defects, numbered 1 to 10.
			return dbChannel;
		}

		/// <summary>
		/// початкові дані до прикладу 5-1 ATV-M 143
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		ObjectRecord ExampleATV_1()
		{
			// Признаки системы
			singleScoreSystem = true;
			// isATV_M143 is set only by the ATV methods, and the ISYBAU methods leave it
			// unchanged. After an ATV example, it therefore stays true for a later ISYBAU example.
			isATV_M143 = true;

			// Конструктор
			ObjectRecord dbChannel = new ObjectRecord(
				Guid.NewGuid(),
				0,
				0,
				27.6,
				1,
				"Betonzement (0)",
				"",
				"Steinzeug (2)",
				"",
				"",
				false,
				false,
				1.1,
				1.1,
				ConstructionType.Unknown,
				0,
				0
				);

			// The ObjectRecord's second argument is 0 here, so the defect list starts at 0 with no
			// negative-position record.
			dbChannel.Push(new DefectRecord(
				Guid.NewGuid(), 0d, "BAK", 0, 0,
				null, null, null, null, null, null, null, null,
				false, null, null, 1));

			// Three QAD/QADEx pairs follow, at 3.5 to 4.5, 12.5 to 14 and 22.5 to 23. Each pair
			// repeats its material string and its tenth-slot value (2, 1, 2).
			dbChannel.Push(new DefectRecord(
				Guid.NewGuid(), 3.5, "ADB", 0, 0,
				"QAD", "Steinzeug (2)", null, null, 2d, null, null, null,
				false, null, null, 2));

			dbChannel.Push(new DefectRecord(
				Guid.NewGuid(), 4.5, "ADB", 0, 0,
				"QADEx", "Steinzeug (2)", null, null, 2d, null, null, null,
				false, null, null, 3));

			dbChannel.Push(new DefectRecord(
				Guid.NewGuid(), 12.5, "ADB", 0, 0,
				"QAD", "Mixed Setting (11)", null, null, 1d, null, null, null,
				false, null, null, 4));

			dbChannel.Push(new DefectRecord(
				Guid.NewGuid(), 14d, "ADB", 0, 0,
				"QADEx", "Mixed Setting (11)", null, null, 1d, null, null, null,
				false, null, null, 5));

			// The BAB at 17 sits between the second and third pairs and carries 0 in the fourth
			// slot, unlike the BAB records in the ISYBAU examples.
			dbChannel.Push(new DefectRecord(
				Guid.NewGuid(), 17d, "BAB", 0, 0,
				null, null, null, null, null, null, null, null,
				false, null, null, 6));

			// In this pair the material slot holds "QAB" rather than a material name with a number
			// in brackets.
			dbChannel.Push(new DefectRecord(
				Guid.NewGuid(), 22.5, "ADB", 0, 0,
				"QAD", "QAB", null, null, 2d, null, null, null,
				false, null, null, 7));

			dbChannel.Push(new DefectRecord(
				Guid.NewGuid(), 23d, "ADB", 0, 0,
				"QADEx", "QAB", null, null, 2d, null, null, null,
				false, null, null, 8));

			// The list ends with BAD at 27.6, equal to the fourth ObjectRecord argument, with no
			// BAF or BAE record after it.
			dbChannel.Push(new DefectRecord(
				Guid.NewGuid(), 27.6, "BAD", 0, 0,
				null, null, null, null, null, null, null, null,
				false, null, null, 9));

			// Nine defects, numbered 1 to 9.
			return dbChannel;
		}

		/// <summary>
		/// початкові дані до прикладу 5-2 ATV-M 143
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		ObjectRecord ExampleATV_2()
		{
			// Признаки системы
			singleScoreSystem = true;
			// The same flag pair is set as in ExampleATV_1 before the record is built.
			isATV_M143 = true;

			// Конструктор
			ObjectRecord dbChannel = new ObjectRecord(
				Guid.NewGuid(),
				0,
				0,
				37.1,
				1,
				"Betonzement (0)",
				"",
				"Steelbeton (5)",
				"",
				"",
				false,
				false,
				1.3,
				1.1,
				ConstructionType.Unknown,
				0,
				0
				);

			// This example has no QAD/QADEx pairs. Its defects are single records between the BAK
			// at 0 and the BAD at 37.1.
			dbChannel.Push(new DefectRecord(
				Guid.NewGuid(), 0d, "BAK", 0, 0,
				null, null, null, null, null, null, null, null,
				false, null, null, 1));

			dbChannel.Push(new DefectRecord(
				Guid.NewGuid(), 3.9, "BAB", 0, 0,
				null, null, null, null, null, null, null, null,
				false, null, null, 2));

			// CJB here and CJA at 12.3 each carry 1 in the tenth slot, the slot that holds the
			// values of the QAD/QADEx pairs elsewhere.
			dbChannel.Push(new DefectRecord(
				Guid.NewGuid(), 4.5, "CJB", 0, 0,
				null, null, null, null, 1d, null, null, null,
				false, null, null, 3));

			dbChannel.Push(new DefectRecord(
				Guid.NewGuid(), 12.3, "CJA", 0, 0,
				null, null, null, null, 1d, null, null, null,
				false, null, null, 4));

			dbChannel.Push(new DefectRecord(
				Guid.NewGuid(), 19.9, "QT_Linings", 0, 0,
				null, null, null, null, null, null, null, null,
				false, null, null, 5));

			// This BCA puts its value 10 in the ninth slot, whereas the BCA records of example 4
			// use the eighth.
			dbChannel.Push(new DefectRecord(
				Guid.NewGuid(), 33d, "BCA", 0, 0,
				null, null, null, 10d, null, null, null, null,
				false, null, null, 6));

			// The closing BAD at 37.1 again equals the fourth ObjectRecord argument.
			dbChannel.Push(new DefectRecord(
				Guid.NewGuid(), 37.1, "BAD", 0, 0,
				null, null, null, null, null, null, null, null,
				false, null, null, 7));

			// Seven defects, numbered 1 to 7.
			return dbChannel;
		}

		/// <summary>
		/// початкові дані до прикладу 5-3 ATV-M 143
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		ObjectRecord ExampleATV_3()
		{
			// Признаки системы
			singleScoreSystem = true;
			isATV_M143 = true;

			// Конструктор
			ObjectRecord dbChannel = new ObjectRecord(
				Guid.NewGuid(),
				0,
				0,
				45.6,
				1,
				"Steinzeug (2)",
				"",
				"Steelbeton (5)",
				"",
				"",
				false,
				false,
				1.1,
				1.1,
				ConstructionType.Unknown,
				0,
				0
				);

			// This example starts at 0 like the other ATV ones and ends at 45.6.
			dbChannel.Push(new DefectRecord(
				Guid.NewGuid(), 0d, "BAK", 0, 0,
				null, null, null, null, null, null, null, null,
				false, null, null, 1));

			// The first three QAD/QADEx pairs sit next to each other (4.8 to 5.8, 6 to 6.4, 7.9 to
			// 9.5), each with a matching material and value.
			dbChannel.Push(new DefectRecord(
				Guid.NewGuid(), 4.8, "ADB", 0, 0,
				"QAD", "Steinzeug (2)", null, null, 1d, null, null, null,
				false, null, null, 2));

			dbChannel.Push(new DefectRecord(
				Guid.NewGuid(), 5.8, "ADB", 0, 0,
				"QADEx", "Steinzeug (2)", null, null, 1d, null, null, null,
				false, null, null, 3));

			dbChannel.Push(new DefectRecord(
				Guid.NewGuid(), 6d, "ADB", 0, 0,
				"QAD", "Mixed Setting (11)", null, null, 1d, null, null, null,
				false, null, null, 4));

			dbChannel.Push(new DefectRecord(
				Guid.NewGuid(), 6.4, "ADB", 0, 0,
				"QADEx", "Mixed Setting (11)", null, null, 1d, null, null, null,
				false, null, null, 5));

			dbChannel.Push(new DefectRecord(
				Guid.NewGuid(), 7.9, "ADB", 0, 0,
				"QAD", "QAB", null, null, 5d, null, null, null,
				false, null, null, 6));

			dbChannel.Push(new DefectRecord(
				Guid.NewGuid(), 9.5, "ADB", 0, 0,
				"QADEx", "QAB", null, null, 5d, null, null, null,
				false, null, null, 7));

			// This ADB has no extra-slot values, and neither do the ones at 25.5 and 29.5. They
			// fall outside a pair or inside the pair that opens at 22.2.
			dbChannel.Push(new DefectRecord(
				Guid.NewGuid(), 11.9, "ADB", 0, 0,
				null, null, null, null, null, null, null, null,
				false, null, null, 8));

			dbChannel.Push(new DefectRecord(
				Guid.NewGuid(), 22.2, "ADB", 0, 0,
				"QAD", "QAB", null, null, 1d, null, null, null,
				false, null, null, 9));

			dbChannel.Push(new DefectRecord(
				Guid.NewGuid(), 25.5, "ADB", 0, 0,
				null, null, null, null, null, null, null, null,
				false, null, null, 10));

			dbChannel.Push(new DefectRecord(
				Guid.NewGuid(), 29.5, "ADB", 0, 0,
				null, null, null, null, null, null, null, null,
				false, null, null, 11));

			// This QADEx closes the QAD at 22.2 (both "QAB", value 1), with the two plain ADB
			// records between them.
			dbChannel.Push(new DefectRecord(
				Guid.NewGuid(), 31.5, "ADB", 0, 0,
				"QADEx", "QAB", null, null, 1d, null, null, null,
				false, null, null, 12));

			dbChannel.Push(new DefectRecord(
				Guid.NewGuid(), 36.1, "ADB", 0, 0,
				"QAD", "QAB", null, null, 1d, null, null, null,
				false, null, null, 13));

			dbChannel.Push(new DefectRecord(
				Guid.NewGuid(), 37.1, "ADB", 0, 0,
				"QADEx", "QAB", null, null, 1d, null, null, null,
				false, null, null, 14));

			// The final BAD at 45.6 matches the fourth ObjectRecord argument, and its sequence
			// number 15 closes the list.
			dbChannel.Push(new DefectRecord(
				Guid.NewGuid(), 45.6, "BAD", 0, 0,
				null, null, null, null, null, null, null, null,
				false, null, null, 15));

			// Fifteen defects are returned.
			return dbChannel;
		}
	}
}
