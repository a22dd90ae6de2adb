using System;
using System.Drawing;
using System.Windows.Forms;

namespace PPTE
{
    partial class Form1
    {
        private System.ComponentModel.IContainer components = null;

        private MenuStrip menuStrip1;
        private ToolStripMenuItem fileToolStripMenuItem, openToolStripMenuItem, saveAllToolStripMenuItem;
        private ComboBox Game, TrainerID, TrainerClass, Item1, Item2, Item3, Item4;
        private ComboBox Species1, Species2, Species3, Species4, Species5, Species6;
        private ComboBox PForm1, PForm2, PForm3, PForm4, PForm5, PForm6;
        private ComboBox PItem1, PItem2, PItem3, PItem4, PItem5, PItem6;
        private ComboBox Attack11, Attack21, Attack31, Attack41, Attack51, Attack61,
            Attack12, Attack22, Attack32, Attack42, Attack52, Attack62,
            Attack13, Attack23, Attack33, Attack43, Attack53, Attack63,
            Attack14, Attack24, Attack34, Attack44, Attack54, Attack64;
        private NumericUpDown Type, NumberPokemon, Level1, Level2, Level3, Level4, Level5, Level6;
        private CheckBox IsDoubleBattle;
        private Button SaveAll;

        private void InitializeComponent()
        {
            SuspendLayout();
            Text = "Trainer Editor";
            ClientSize = new Size(640, 300);

            saveAllToolStripMenuItem = new ToolStripMenuItem("Save All", null, SaveAll_Click);
            saveAllToolStripMenuItem.Enabled = false;
            openToolStripMenuItem = new ToolStripMenuItem("Open...", null, openToolStripMenuItem_Click);
            fileToolStripMenuItem = new ToolStripMenuItem("File", null, openToolStripMenuItem, saveAllToolStripMenuItem);
            menuStrip1 = new MenuStrip();
            menuStrip1.Items.Add(fileToolStripMenuItem);
            MainMenuStrip = menuStrip1;

            Caption("Game", 12, 36);
            Game = Combo("Game", 60, 36, 180, Game_SelectedIndexChanged);
            Game.Items.AddRange(new object[] { "Without forms", "With forms, 2 bytes more" });
            Caption("Trainer", 250, 36);
            TrainerID = Combo("TrainerID", 300, 36, 70, null);
            TrainerID.DropDownStyle = ComboBoxStyle.DropDown;
            TrainerID.Enabled = false;
            TrainerID.TextChanged += TrainerID_TextChanged;
            TrainerID.SelectedIndexChanged += TrainerID_SelectedIndexChanged;
            Caption("Class", 380, 36);
            TrainerClass = Combo("TrainerClass", 420, 36, 70, TrainerClass_SelectedIndexChanged);
            IsDoubleBattle = Place(new CheckBox(), "IsDoubleBattle", 505, 36, 120);
            IsDoubleBattle.Text = "Double battle";
            IsDoubleBattle.Enabled = false;
            IsDoubleBattle.CheckedChanged += IsDoubleBattle_CheckedChanged;

            Caption("Items", 12, 68);
            Item1 = Combo("Item1", 60, 68, 60, Item1_SelectedIndexChanged);
            Item2 = Combo("Item2", 125, 68, 60, Item2_SelectedIndexChanged);
            Item3 = Combo("Item3", 190, 68, 60, Item3_SelectedIndexChanged);
            Item4 = Combo("Item4", 255, 68, 60, Item4_SelectedIndexChanged);
            Caption("Type", 325, 68);
            Type = UpDown("Type", 360, 68, 3, Type_ValueChanged, Type_KeyUp);
            Caption("Members", 420, 68);
            NumberPokemon = UpDown("NumberPokemon", 480, 68, 6, NumberPokemon_ValueChanged, NumberPokemon_KeyUp);
            SaveAll = Place(new Button(), "SaveAll", 545, 66, 80);
            SaveAll.Text = "Save All";
            SaveAll.Enabled = false;
            SaveAll.Click += SaveAll_Click;

            Caption("Species", 12, 106);
            Caption("Form", 108, 106);
            Caption("Level", 194, 106);
            Caption("Held item", 250, 106);
            Caption("Moves", 326, 106);
            Species1 = Combo("Species1", 12, 130, 90, Species1_SelectedIndexChanged);
            PForm1 = Combo("PForm1", 108, 130, 80, PForm1_SelectedIndexChanged);
            Level1 = UpDown("Level1", 194, 130, 100, Level1_ValueChanged, Level1_KeyUp);
            PItem1 = Combo("PItem1", 250, 130, 70, PItem1_SelectedIndexChanged);
            Attack11 = Combo("Attack11", 326, 130, 70, Attack11_SelectedIndexChanged);
            Attack12 = Combo("Attack12", 402, 130, 70, Attack12_SelectedIndexChanged);
            Attack13 = Combo("Attack13", 478, 130, 70, Attack13_SelectedIndexChanged);
            Attack14 = Combo("Attack14", 554, 130, 70, Attack14_SelectedIndexChanged);
            Species2 = Combo("Species2", 12, 157, 90, Species2_SelectedIndexChanged);
            PForm2 = Combo("PForm2", 108, 157, 80, PForm2_SelectedIndexChanged);
            Level2 = UpDown("Level2", 194, 157, 100, Level2_ValueChanged, Level2_KeyUp);
            PItem2 = Combo("PItem2", 250, 157, 70, PItem2_SelectedIndexChanged);
            Attack21 = Combo("Attack21", 326, 157, 70, Attack21_SelectedIndexChanged);
            Attack22 = Combo("Attack22", 402, 157, 70, Attack22_SelectedIndexChanged);
            Attack23 = Combo("Attack23", 478, 157, 70, Attack23_SelectedIndexChanged);
            Attack24 = Combo("Attack24", 554, 157, 70, Attack24_SelectedIndexChanged);
            Species3 = Combo("Species3", 12, 184, 90, Species3_SelectedIndexChanged);
            PForm3 = Combo("PForm3", 108, 184, 80, PForm3_SelectedIndexChanged);
            Level3 = UpDown("Level3", 194, 184, 100, Level3_ValueChanged, Level3_KeyUp);
            PItem3 = Combo("PItem3", 250, 184, 70, PItem3_SelectedIndexChanged);
            Attack31 = Combo("Attack31", 326, 184, 70, Attack31_SelectedIndexChanged);
            Attack32 = Combo("Attack32", 402, 184, 70, Attack32_SelectedIndexChanged);
            Attack33 = Combo("Attack33", 478, 184, 70, Attack33_SelectedIndexChanged);
            Attack34 = Combo("Attack34", 554, 184, 70, Attack34_SelectedIndexChanged);
            Species4 = Combo("Species4", 12, 211, 90, Species4_SelectedIndexChanged);
            PForm4 = Combo("PForm4", 108, 211, 80, PForm4_SelectedIndexChanged);
            Level4 = UpDown("Level4", 194, 211, 100, Level4_ValueChanged, Level4_KeyUp);
            PItem4 = Combo("PItem4", 250, 211, 70, PItem4_SelectedIndexChanged);
            Attack41 = Combo("Attack41", 326, 211, 70, Attack41_SelectedIndexChanged);
            Attack42 = Combo("Attack42", 402, 211, 70, Attack42_SelectedIndexChanged);
            Attack43 = Combo("Attack43", 478, 211, 70, Attack43_SelectedIndexChanged);
            Attack44 = Combo("Attack44", 554, 211, 70, Attack44_SelectedIndexChanged);
            Species5 = Combo("Species5", 12, 238, 90, Species5_SelectedIndexChanged);
            PForm5 = Combo("PForm5", 108, 238, 80, PForm5_SelectedIndexChanged);
            Level5 = UpDown("Level5", 194, 238, 100, Level5_ValueChanged, Level5_KeyUp);
            PItem5 = Combo("PItem5", 250, 238, 70, PItem5_SelectedIndexChanged);
            Attack51 = Combo("Attack51", 326, 238, 70, Attack51_SelectedIndexChanged);
            Attack52 = Combo("Attack52", 402, 238, 70, Attack52_SelectedIndexChanged);
            Attack53 = Combo("Attack53", 478, 238, 70, Attack53_SelectedIndexChanged);
            Attack54 = Combo("Attack54", 554, 238, 70, Attack54_SelectedIndexChanged);
            Species6 = Combo("Species6", 12, 265, 90, Species6_SelectedIndexChanged);
            PForm6 = Combo("PForm6", 108, 265, 80, PForm6_SelectedIndexChanged);
            Level6 = UpDown("Level6", 194, 265, 100, Level6_ValueChanged, Level6_KeyUp);
            PItem6 = Combo("PItem6", 250, 265, 70, PItem6_SelectedIndexChanged);
            Attack61 = Combo("Attack61", 326, 265, 70, Attack61_SelectedIndexChanged);
            Attack62 = Combo("Attack62", 402, 265, 70, Attack62_SelectedIndexChanged);
            Attack63 = Combo("Attack63", 478, 265, 70, Attack63_SelectedIndexChanged);
            Attack64 = Combo("Attack64", 554, 265, 70, Attack64_SelectedIndexChanged);

            Controls.Add(menuStrip1);
            ResumeLayout(false);
            PerformLayout();
        }

        private T Place<T>(T control, string name, int x, int y, int width) where T : Control
        {
            control.Name = name;
            control.Location = new Point(x, y);
            control.Width = width;
            Controls.Add(control);
            return control;
        }

        private void Caption(string text, int x, int y)
        {
            Label label = Place(new Label(), "", x, y + 3, 0);
            label.AutoSize = true;
            label.Text = text;
        }

        private ComboBox Combo(string name, int x, int y, int width, EventHandler changed)
        {
            ComboBox box = Place(new ComboBox(), name, x, y, width);
            box.DropDownStyle = ComboBoxStyle.DropDownList;
            box.SelectedIndexChanged += changed;
            return box;
        }

        private NumericUpDown UpDown(string name, int x, int y, int maximum, EventHandler changed, KeyEventHandler keyup)
        {
            NumericUpDown upDown = Place(new NumericUpDown(), name, x, y, 50);
            upDown.Maximum = maximum;
            upDown.ValueChanged += changed;
            upDown.KeyUp += keyup;
            return upDown;
        }
    }
}
