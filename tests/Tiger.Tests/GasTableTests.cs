/*
 * Tests Gastable saving and loading and the GasTableUtils finders, each on files in a fresh
 * temporary folder. One test adds a user gas and a French name, saves the main and additional
 * files, loads both into a new Gastable and compares. One checks that LoadISG refuses a table that
 * does not match the firmware version and keeps the table loaded before. One writes copies with
 * edited headers, then checks the newest table, the tables sharing its date and the newest English
 * one.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using Xunit;

namespace Tiger.Tests
{
	public class GasTableTests
	{
		/// <summary>
		/// Each call makes a new folder named by a fresh GUID, so tests never share files.
		/// </summary>
		private static string TempFile(string name)
		{
			string folder = Path.Combine(Path.GetTempPath(), "gastabletests-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(folder);
			return Path.Combine(folder, name);
		}

		[Fact]
		public void UserGasAndAdditionalColumnsSurviveSaveAndLoad()
		{
			Gastable table = new Gastable();
			Assert.True(table.Load10point0Table());
			table.FixTACStel();
			DataRow user = table.DataTable.NewRow();
			user[Language.GT_COL_Gas_name] = "Limonene";
			user[Language.GT_COL_Molecular_weight] = 136.24f;
			user[Language.GT_COL_EH40_TWA_ppm] = 2.5f;
			// The ISL value is saved with the row and read back as 1.
			user["ISL"] = 1;
			table.DataTable.Rows.Add(user);
			table.DataTable.Select("[" + Language.GT_COL_Gas_name + "] = 'Benzene'")[0][Language.GC_COL_FRENCH_NAME] = "Benzène";
			string path = TempFile("saved.isg");
			table.SaveISG(path);
			table.SaveAdditionalISG(path + ".add");

			Gastable loaded = new Gastable();
			// LoadISG returns null when it refuses a file, so NotNull shows the load succeeded.
			Assert.NotNull(loaded.LoadISG(path));
			Assert.True(loaded.LoadAdditionalISG(path + ".add"));

			Assert.True(loaded.Valid);
			Assert.False(loaded.is8point4Table());
			Assert.Equal(table.TableVersion, loaded.TableVersion);
			Assert.Equal(table.TimeStamp, loaded.TimeStamp);
			// Setting one French name makes HasFrenchHS true; no German name was set.
			Assert.True(loaded.HasFrenchHS);
			Assert.False(loaded.HasGermanHS);
			DataRow back = loaded.DataTable.Select("[" + Language.GT_COL_Gas_name + "] = 'Limonene'").Single();
			Assert.Equal(1, back["ISL"]);
			Assert.Equal(136.24f, back[Language.GT_COL_Molecular_weight]);
			Assert.Equal(2.5f, back[Language.GT_COL_EH40_TWA_ppm]);
			Assert.Equal("Benzène", loaded.DataTable.Select("[" + Language.GT_COL_Gas_name + "] = 'Benzene'")[0][Language.GC_COL_FRENCH_NAME]);
			// TAC's EH40 STEL, 0 in the shipped table, became three times its TWA of 1 ppm.
			Assert.Equal(3f, loaded.DataTable.Select("[" + Language.GT_COL_Gas_name + "] = 'TAC'")[0][Language.GT_COL_EH40_STEL_ppm]);
			Assert.Equal(table.DataTable.Rows.Count, loaded.DataTable.Rows.Count);
		}

		[Fact]
		public void LoadIsgRefusesATableThatDoesNotSuitTheFirmware()
		{
			string ten = GasTableUtils.FindLatestEnglishTable().FileName;
			string eight = Path.Combine(GasTableUtils.Folder, "GasTable_8.4eV_English.isg");
			Gastable table = new Gastable();

			// Firmware 0.4.02 accepts only the 8.4 table and 0.4.03 only the newer one, and each
			// refusal returns null.
			Assert.Null(table.LoadISG(ten, new Version("0.4.02")));
			// A refused load leaves the table invalid when nothing was loaded before.
			Assert.False(table.Valid);
			Assert.NotNull(table.LoadISG(eight, new Version("0.4.02")));
			Assert.True(table.is8point4Table());
			// After a refusal the 8.4 table loaded before stays in place.
			Assert.Null(table.LoadISG(eight, new Version("0.4.03")));
			Assert.True(table.is8point4Table());
			Assert.NotNull(table.LoadISG(ten, new Version("0.4.03")));
			Assert.False(table.is8point4Table());

			string broken = TempFile("broken.isg");
			// Four lines of a real table followed by a short row: the load fails, and the 10.0
			// table loaded before stays.
			File.WriteAllLines(broken, File.ReadAllLines(ten).Take(4).Concat(new[] { "1\t0\tcut short" }));
			Assert.Null(table.LoadISG(broken));
			Assert.False(table.is8point4Table());
		}

		[Fact]
		public void FinderPicksTheNewestTableAndAllTablesOfOneDate()
		{
			string[] shipped = File.ReadAllLines(GasTableUtils.FindLatestEnglishTable().FileName);
			string folder = Path.GetDirectoryName(TempFile("x"));
			foreach (string[] head in new[] {
				new[] { "a.isg", "2025-01-01", "10.0", "English" }, new[] { "b.isg", "2025-06-01", "10.0", "German" },
				new[] { "c.isg", "2025-06-01", "10.0", "English" }, new[] { "d.isg", "2026-01-01", "8.4", "English" } })
			{
				// The second line is the header; the fields after "ISG" and "1" give the table's
				// date, the 10.0 or 8.4 value and its language.
				shipped[1] = "ISG\t1\t" + head[1] + "\t" + head[2] + "\t" + head[3];
				File.WriteAllLines(Path.Combine(folder, head[0]), shipped);
			}
			string before = GasTableUtils.Folder;
			GasTableInfo latest, english;
			GasTableInfo[] sameDate;
			// Folder is static, so it is put back in finally for other tests.
			try
			{
				GasTableUtils.Folder = folder;
				latest = GasTableUtils.FindLatestGasTable();
				sameDate = GasTableUtils.FindGasTablesByDate(latest.TimeStamp);
				english = GasTableUtils.FindLatestEnglishTable();
			}
			finally
			{
				GasTableUtils.Folder = before;
			}

			// d.isg has the newest date but is an 8.4 table, so the newest date found is the one b
			// and c share, and of those only c is English.
			Assert.Equal(new DateTime(2025, 6, 1), latest.TimeStamp);
			Assert.Equal(new[] { "b.isg", "c.isg" }, sameDate.Select(t => Path.GetFileName(t.FileName)));
			Assert.Equal("c.isg", Path.GetFileName(english.FileName));
		}
	}
}
