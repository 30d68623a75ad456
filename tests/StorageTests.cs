/*
 * Tests the file storage of routes, options, purposes and settings: saving and loading back,
 * values derived on load, and failures that return false instead of throwing. Routes, Options,
 * PurposeHandler and Settings keep static state, and some tests use the program's own files. The
 * assembly attribute therefore turns off parallel runs for every test in the assembly.
 */
using System;
using System.IO;
using System.Xml;
using Trip;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    public class StorageTests
    {
        /// <summary>
        /// Each caller starts with no file in a shared temp folder; Directory.CreateDirectory does
        /// nothing when the folder exists.
        /// </summary>
        static string TempFile(string name)
        {
            string dir = Path.Combine(Path.GetTempPath(), "trip-tests");
            Directory.CreateDirectory(dir);
            string file = Path.Combine(dir, name);
            if (File.Exists(file)) File.Delete(file);
            return file;
        }

        [Fact]
        public void RoutesSaveAndLoadBackWithEmptyViaAndKmRounding()
        {
            if (File.Exists(Routes.XmlRoutesFile)) File.Delete(Routes.XmlRoutesFile);
            // Loading with no file counts as success with an empty list.
            Assert.True(Routes.LoadRoutes());
            Assert.Empty(Routes.RoutesList);
            // The meter values show rounding to tenths of a km: 12350 gives 12.4, 12250 gives 12.2
            // and 12345 gives 12.3, so midpoints go to the even tenth.
            Routes.RoutesList.Add(new RouteItem { Date = "1.1.2026", Purpose = "Client", StartMeters = 12350,
                EndMeters = 12250, DistanceMeters = 12345, From = "A", To = "B", Type = "Work", Via = "" });
            Routes.RoutesList.Add(new RouteItem { UseStartStopKm = true, From = "B", To = "C", Type = "Private", Via = "X" });
            // Saving is expected to empty the in-memory list after writing.
            Assert.True(Routes.SaveRoute());
            Assert.Empty(Routes.RoutesList);

            Assert.True(Routes.LoadRoutes());
            Assert.Equal(2, Routes.RoutesList.Count);
            RouteItem first = Routes.RoutesList[0];
            Assert.Equal("", first.Via);
            Assert.Equal(12.4m, first.StartKm);
            Assert.Equal(12.2m, first.EndKm);
            Assert.Equal(12.3m, first.Distance);
            Assert.Equal(12345, first.DistanceMeters);
            Assert.Equal("Client", first.Purpose);
            Assert.True(Routes.RoutesList[1].UseStartStopKm);
            Assert.Equal("X", Routes.RoutesList[1].Via);
            File.Delete(Routes.XmlRoutesFile);
        }

        [Fact]
        public void RoutesFailuresReturnFalseAndLeaveTheFileFreeForTheNextSave()
        {
            // A StartMeters value that is not a number makes the load fail.
            File.WriteAllText(Routes.XmlRoutesFile, "<Routes><RouteItem><StartMeters>x</StartMeters></RouteItem></Routes>");
            Assert.False(Routes.LoadRoutes());
            Routes.RoutesList.Add(new RouteItem { From = "A", To = "B" });
            // Via is null here and the save fails. Once Via is set to empty the save succeeds, so
            // the failed save left the file free.
            Assert.False(Routes.SaveRoute());
            Routes.RoutesList[0].Via = "";
            Assert.True(Routes.SaveRoute());
            Assert.True(Routes.LoadRoutes());
            Assert.Equal("A", Assert.Single(Routes.RoutesList).From);
            File.Delete(Routes.XmlRoutesFile);
        }

        [Fact]
        public void OptionsSaveLoadAndSetterRewritesOnlyItsElement()
        {
            string file = TempFile("Options.xml");
            // A missing file returns false; defaults are then loaded and saved to create it.
            Assert.False(Options.LoadOptionsFile(file));
            Options.LoadDefaultOptions();
            Assert.True(Options.SaveOptionsFile(file));
            // Each setter writes its own element to the file at once, and the checks below show
            // the other elements kept their values.
            Options.UseGpsLogging = true;
            Options.GoToTripButton = 3;

            XmlDocument doc = new XmlDocument();
            doc.Load(file);
            Assert.Equal("True", doc.SelectSingleNode("/Options/UseGpsLogging").InnerText);
            Assert.Equal("3", doc.SelectSingleNode("/Options/GoToTripButton").InnerText);
            Assert.Equal("False", doc.SelectSingleNode("/Options/UseStartStopKm").InnerText);
            Assert.Equal("Purpose-EN.xml", doc.SelectSingleNode("/Options/PurposeFile").InnerText);

            Options.LoadDefaultOptions();
            Assert.True(Options.LoadOptionsFile(file));
            Assert.True(Options.UseGpsLogging);
            Assert.Equal(3, Options.GoToTripButton);
            Assert.Equal(-1, Options.SelectedNavigator);
            Assert.Equal("Lang-EN.xml", Options.LanguageFile);

            // An unparsable boolean makes the load fail, but the setter still rewrites its element
            // in that file.
            File.WriteAllText(file, "<Options><UseMetricSystem>maybe</UseMetricSystem></Options>");
            Assert.False(Options.LoadOptionsFile(file));
            Options.UseMetricSystem = true;
            Assert.Contains("<UseMetricSystem>True</UseMetricSystem>", File.ReadAllText(file));
        }

        [Fact]
        public void PurposesSaveInListOrderAndKeepLastUsed()
        {
            string file = TempFile("Purpose.xml");
            // A missing purposes file loads as an empty list, while an empty list is not saved.
            Assert.True(PurposeHandler.LoadPurposes(file));
            Assert.Empty(PurposeHandler.PurposeList);
            Assert.False(PurposeHandler.SavePurposes(new System.Collections.Generic.List<PurposeItem>()));

            PurposeItem.LastUsedPosition = 0;
            // Positions 7 and 2 are expected back as list order, 0 and 1.
            Assert.True(PurposeHandler.SavePurposes(new System.Collections.Generic.List<PurposeItem> {
                new PurposeItem { Text = "Client", Position = 7 }, new PurposeItem { Text = "Office", Position = 2 } }));
            // Stores last used position 1 in the file just saved.
            Assert.True(PurposeHandler.SaveLastUsedPurpose(1));

            Assert.True(PurposeHandler.LoadPurposes(file));
            Assert.Equal(new[] { "Client", "Office" }, PurposeHandler.PurposeList.ConvertAll(p => p.Text).ToArray());
            Assert.Equal(new[] { 0, 1 }, PurposeHandler.PurposeList.ConvertAll(p => p.Position).ToArray());
            Assert.Equal(1, PurposeHandler.GetLastUsedPurpose());
            // Saving the loaded list back keeps both items.
            Assert.True(PurposeHandler.SavePurposes(PurposeHandler.PurposeList));
            Assert.True(PurposeHandler.LoadPurposes(file));
            Assert.Equal(2, PurposeHandler.PurposeList.Count);

            File.WriteAllText(file, "<Purposes><PurposeItem><Text>A</Text><Position>0</Position></PurposeItem></Purposes>");
            // A file without the last-used element cannot take a new value.
            Assert.False(PurposeHandler.SaveLastUsedPurpose(0));
            File.WriteAllText(file, "<Purposes><PurposeItem>");
            Assert.False(PurposeHandler.LoadPurposes(file));
            // Saving still succeeds after a failed load.
            Assert.True(PurposeHandler.SavePurposes(new System.Collections.Generic.List<PurposeItem> { new PurposeItem { Text = "Office" } }));

            // A bare file name is the working directory's file.
            File.Delete("Purpose.xml");
            // A missing file loads empty, and the next save writes to that bare file name.
            Assert.True(PurposeHandler.LoadPurposes("Purpose.xml"));
            File.Delete("Purpose.xml");
            Assert.True(PurposeHandler.SavePurposes(new System.Collections.Generic.List<PurposeItem> { new PurposeItem { Text = "Client" } }));
            Assert.True(PurposeHandler.LoadPurposes("Purpose.xml"));
            Assert.Equal("Client", Assert.Single(PurposeHandler.PurposeList).Text);
        }

        [Fact]
        public void SettingsLoadSaveAndDefaults()
        {
            string file = TempFile("Config.xml");
            // A missing settings file returns false.
            Assert.False(Settings.LoadSettings(file));
            File.WriteAllText(file, "<Configuration><AssemblyInfo><AssemblyName>solteNor</AssemblyName>" +
                "<AssemblyImages>solteNor.Images.</AssemblyImages><AssemblyCopyright>(c)</AssemblyCopyright></AssemblyInfo></Configuration>");
            Assert.True(Settings.LoadSettings(file));
            Assert.Equal("solteNor", Settings.AssemblyName);
            Assert.Equal("solteNor.Images.", Settings.AssemblyImages);
            Assert.Equal("(c)", Settings.AssemblyCopyright);

            // Writing the default file also resets the values in memory; reloading then reads the
            // defaults back from the new file.
            Settings.CreateDefaultSettingsFile(file);
            Assert.Equal("FleetTrip", Settings.AssemblyName);
            Assert.True(Settings.LoadSettings(file));
            Assert.Equal("Fleet.Trip.Images.", Settings.AssemblyImages);
            Assert.Equal("(c)", Settings.AssemblyCopyright);
        }
    }
}
