using System;
using System.Collections;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace PPTE.Tests
{
    // All tests that show a Form1 stay in this one class, so that xunit runs them one at a time.
    public class Form1Tests : IDisposable
    {
        /// <summary>
        /// xunit builds a new instance for each test, so each test gets its own shown form.
        /// </summary>
        private Form1 form = new Form1();

        public Form1Tests()
        {
            form.Show();
        }

        public void Dispose()
        {
            form.Dispose();
        }

        private T Get<T>(string name) where T : Control
        {
            // Searches nested controls too, and throws if no control has that name.
            return (T)form.Controls.Find(name, true)[0];
        }

        private int Index(string name)
        {
            return Get<ComboBox>(name).SelectedIndex;
        }

        private void Select(string name, int index)
        {
            Get<ComboBox>(name).SelectedIndex = index;
        }

        private void Set(string name, int value)
        {
            Get<NumericUpDown>(name).Value = value;
        }

        private byte[,] CurrentPokes()
        {
            // Reads the private party buffer, with one row per member and one byte per column.
            return (byte[,])typeof(Form1).GetField("currentpokes", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        private string OpenTrainer1(string path)
        {
            // TrainerID stays disabled until a game is chosen, and index 1 lays out parties with
            // the form bytes.
            Select("Game", 1);
            form.OpenNarcs(path);
            // Typing the number is enough, because the text change loads the trainer.
            Get<ComboBox>("TrainerID").Text = "1";
            return path;
        }

        private void SaveAll()
        {
            Get<Button>("SaveAll").PerformClick();
        }

        [Fact]
        public void RowsFollowNumberPokemonAndType()
        {
            // Type 1 opens the moves but not the held item, and type 2 does the reverse.
            Set("Type", 1);
            Set("NumberPokemon", 2);
            Assert.True(Get<ComboBox>("Species2").Enabled && Get<NumericUpDown>("Level2").Enabled);
            Assert.False(Get<ComboBox>("Species3").Enabled || Get<NumericUpDown>("Level3").Enabled || Get<ComboBox>("Attack31").Enabled);
            Assert.True(Get<ComboBox>("Attack24").Enabled);
            Assert.False(Get<ComboBox>("PItem1").Enabled);

            Set("Type", 2);
            Assert.True(Get<ComboBox>("PItem2").Enabled);
            Assert.False(Get<ComboBox>("Attack11").Enabled);
        }

        [Fact]
        public void SpeciesAndFormShareByteFive()
        {
            Select("Game", 1);
            Set("NumberPokemon", 1);
            // 487 | 1 << 10 is 0x05E7, stored low byte first in bytes 4 and 5.
            Select("Species1", 487);
            Select("PForm1", 1);
            Assert.Equal(0xE7, CurrentPokes()[0, 4]);
            Assert.Equal(0x05, CurrentPokes()[0, 5]);
        }

        [Fact]
        public void TypeOneToThreeOpensEmptyHeldItem()
        {
            Set("Type", 1);
            Set("NumberPokemon", 1);
            Select("Attack11", 300);
            Set("Type", 3);
            // The zero held item fills bytes 6 and 7, which pushes move 300 (0x012C) to bytes 8
            // and 9.
            Assert.Equal(new byte[] { 0, 0, 0x2C, 0x01 }, new[] { CurrentPokes()[0, 6], CurrentPokes()[0, 7], CurrentPokes()[0, 8], CurrentPokes()[0, 9] });
            Assert.Equal(0, Index("PItem1"));
            Assert.Equal(300, Index("Attack11"));
        }

        [Fact]
        public void OpenListsTrainersOnceAGameIsChosen()
        {
            form.OpenNarcs(Archives.Write());
            ComboBox TrainerID = Get<ComboBox>("TrainerID");
            Assert.Equal(new object[] { "0", "1", "2" }, new ArrayList(TrainerID.Items).ToArray());
            Assert.False(TrainerID.Enabled);
            Select("Game", 0);
            Assert.True(TrainerID.Enabled);
        }

        [Fact]
        public void TypedNumberLoadsTheTrainer()
        {
            OpenTrainer1(Archives.Write());
            Assert.Equal(7, Index("TrainerClass"));
            Assert.Equal(new[] { 300, 17, 0, 0 }, new[] { Index("Item1"), Index("Item2"), Index("Item3"), Index("Item4") });
            Assert.True(Get<CheckBox>("IsDoubleBattle").Checked);
            Assert.Equal(3, Get<NumericUpDown>("Type").Value);
            Assert.Equal(2, Get<NumericUpDown>("NumberPokemon").Value);
            Assert.Equal(new[] { 487, 1, 300, 33, 45, 467, 1 },
                new[] { Index("Species1"), Index("PForm1"), Index("PItem1"), Index("Attack11"), Index("Attack12"), Index("Attack13"), Index("Attack14") });
            Assert.Equal(50, Get<NumericUpDown>("Level1").Value);
            Assert.Equal(new[] { 25, 84 }, new[] { Index("Species2"), Index("Attack21") });
            Assert.Equal(30, Get<NumericUpDown>("Level2").Value);
            Assert.False(Get<ComboBox>("Species3").Enabled);
            Assert.True(Get<Button>("SaveAll").Enabled);
        }

        [Fact]
        public void UnknownOrEmptyTrainerLeavesSaveAllDisabled()
        {
            form.OpenNarcs(Archives.Write());
            Select("Game", 1);
            // Only trainers 0 to 2 exist in the test archives.
            Get<ComboBox>("TrainerID").Text = "3";
            Assert.False(Get<Button>("SaveAll").Enabled);
            Get<ComboBox>("TrainerID").Text = "";
            Assert.False(Get<Button>("SaveAll").Enabled);
        }

        [Fact]
        public void EditsAreSavedAndReadBack()
        {
            string path = OpenTrainer1(Archives.Write());
            Select("TrainerClass", 8);
            Select("Item3", 5);
            Set("Level2", 31);
            Select("PItem2", 12);
            Select("Attack24", 99);
            SaveAll();

            // A new window, so that every value shown comes from the files.
            form.Dispose();
            // Reassigned so that Dispose frees the new window.
            form = new Form1();
            form.Show();
            OpenTrainer1(path);
            Assert.Equal(new[] { 8, 5, 12, 99, 487, 1 },
                new[] { Index("TrainerClass"), Index("Item3"), Index("PItem2"), Index("Attack24"), Index("Species1"), Index("PForm1") });
            Assert.Equal(31, Get<NumericUpDown>("Level2").Value);
            NARC trpoke = new NARC(Path.Combine(Path.GetDirectoryName(path), "trpoke.narc"));
            // The party after the edited one must come through byte for byte.
            Assert.Equal(Archives.Parties[2], trpoke.GetEntry(2));
        }

        [Fact]
        public void ShrunkPartySavedTwiceKeepsTheLastParty()
        {
            string path = OpenTrainer1(Archives.Write());
            Set("NumberPokemon", 1);
            SaveAll();
            // The second save must neither shift later entries nor leave old bytes behind.
            SaveAll();

            string trpoke = Path.Combine(Path.GetDirectoryName(path), "trpoke.narc");
            NARC pokenr = new NARC(trpoke);
            byte[] file = File.ReadAllBytes(trpoke);
            // The size at offset 0x08 must match the shrunk file.
            Assert.Equal(file.Length, BitConverter.ToInt32(file, 0x08));
            // One member of type 3 with form bytes takes 18 bytes.
            Assert.Equal(18, pokenr.GetEntry(1).Length);
            Assert.Equal(Archives.Parties[2], pokenr.GetEntry(2));
        }
    }
}
