/*
 * Edits one trainer at a time from a trainer-data archive and the trpoke.narc party archive beside
 * it, both opened through NARC. Selecting a trainer number copies its 20-byte data entry into
 * currenttrainer and its party entry into the six rows of currentpokes, then sets the controls
 * from those bytes. Each control's change handler writes its value straight back into the same
 * bytes, so the arrays hold what will be saved. Byte 0 of the entry, kept in currenttype, picks
 * which fields a member row has, and changing it shifts the row bytes to the new layout. Saving
 * writes both entries back, sizing each member row from Type and Game, and OpenNarcs must run and
 * a Game be chosen before a trainer can be picked.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace PPTE
{
    public partial class Form1 : Form
    {
        // The trainer entry (20 bytes) and six member rows of up to 18 bytes each.
        private byte[] currenttrainer = new byte[0x14];
        /// <summary>
        /// Indexed [member, byte]; the width 0x12 fits the largest saved row, type 3 plus the 2
        /// bytes that Game index 1 adds.
        /// </summary>
        private byte[,] currentpokes = new byte[6, 0x12];
        // The type that the member rows are laid out for, byte 0 of the trainer entry.
        private byte currenttype;
        // The party entry's size as it stands in the file.
        private int oldsize;
        /// <summary>
        /// Set by OpenNarcs so that Game_SelectedIndexChanged enables TrainerID only once both
        /// archives have been opened.
        /// </summary>
        private bool pokedataloaded;
        // The trainer-data and the trainer-party archive.
        private NARC datanr, pokenr;

        /// <summary>
        /// Fills every list with plain numbers before any trainer is loaded, so that later
        /// SelectedIndex assignments of stored values find an item at that index.
        /// </summary>
        public Form1()
        {
            InitializeComponent();

            // The handlers store SelectedIndex as the number, so each entry is simply its number.
            object[] species = Numbers(493), items = Numbers(536), attacks = Numbers(467);
            // Class numbers 0 to 255 cover every value of byte 1 of the trainer entry, which
            // TrainerClass_SelectedIndexChanged stores.
            TrainerClass.Items.AddRange(Numbers(255));
            // The four trainer items and the six held items share one number list, as both are
            // stored as two-byte item numbers.
            foreach (ComboBox Item in new ComboBox[] { Item1, Item2, Item3, Item4, PItem1, PItem2, PItem3, PItem4, PItem5, PItem6 })
            {
                Item.Items.AddRange(items);
            }
            foreach (ComboBox Species in new ComboBox[] { Species1, Species2, Species3, Species4, Species5, Species6 })
            {
                Species.Items.AddRange(species);
            }
            // Each move box is named with the member digit then the slot digit, which
            // Attack_IndexChanged reads back to find its bytes.
            foreach (ComboBox Attack in new ComboBox[] { Attack11, Attack12, Attack13, Attack14, Attack21, Attack22, Attack23, Attack24,
                Attack31, Attack32, Attack33, Attack34, Attack41, Attack42, Attack43, Attack44,
                Attack51, Attack52, Attack53, Attack54, Attack61, Attack62, Attack63, Attack64 })
            {
                Attack.Items.AddRange(attacks);
            }

            // NumberPokemon starts at 0, so this disables every member row.
            GetCurrentPokes();
        }

        /// <summary>
        /// Builds the strings "0" through last, last + 1 of them, so item i of a list has the text
        /// of i: Numbers(2) gives "0", "1", "2".
        /// </summary>
        private static object[] Numbers(int last)
        {
            object[] numbers = new object[last + 1];
            for (int i = 0; i <= last; i++)
            {
                numbers[i] = i.ToString();
            }
            return numbers;
        }

        #region Open and Load Code

        private void openToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OpenFileDialog open = new OpenFileDialog();
            open.Filter = "Trainer data (*.narc)|*.narc";
            // Nothing is opened when the dialog is cancelled, so the archives loaded earlier stay
            // in use.
            if (open.ShowDialog() == DialogResult.OK)
            {
                OpenNarcs(open.FileName);
            }
        }

        /// <summary>
        /// Opens the trainer-data archive at path and trpoke.narc, the trainer-party archive,
        /// beside it, and lists one trainer number per trainer-data entry.
        /// </summary>
        internal void OpenNarcs(string path)
        {
            datanr = new NARC(path);
            // Entry i of the party archive goes with entry i of the data archive, as loading and
            // saving use one index for both.
            pokenr = new NARC(Path.Combine(Path.GetDirectoryName(path), "trpoke.narc"));

            TrainerID.Items.Clear();
            // Numbers(Count - 1) gives Count entries, 0 to Count - 1, so a list index is also the
            // entry index in both archives.
            TrainerID.Items.AddRange(Numbers(datanr.Count - 1));
            pokedataloaded = true;
            // The trainer list stays disabled until a game is chosen; Game_SelectedIndexChanged
            // covers the case where the game is picked afterwards.
            TrainerID.Enabled = (Game.SelectedIndex >= 0);
            // A number still typed is looked up in the new list, so that the trainer is loaded
            // from these files, or saving is disabled when no such trainer is there.
            TrainerID_TextChanged(TrainerID, EventArgs.Empty);
        }

        /// <summary>
        /// Loads the trainer whose number is selected, reading the entry at that index from both
        /// archives and then showing it.
        /// </summary>
        private void TrainerID_SelectedIndexChanged(object sender, EventArgs e)
        {
            int i, j, size;
            byte[] pokedata;

            // SelectedIndex is -1 when the typed text matches no item or the list has just been
            // cleared, and there is then nothing to read.
            if (TrainerID.SelectedIndex < 0)
            {
                return;
            }

            // The whole entry is read before the first control is set, because the handlers that
            // fire then write their bytes back.
            currenttrainer = datanr.GetEntry(TrainerID.SelectedIndex);
            pokedata = pokenr.GetEntry(TrainerID.SelectedIndex);
            // oldsize keeps the party entry's length as read, so SaveAll_Click can tell by how
            // much the entry shrinks.
            oldsize = pokedata.Length;

            // The party entry holds byte 3's count of members, all of the same size.
            currentpokes = new byte[6, 0x12];
            // Example: 3 members in 24 bytes gives rows of 8. A count of 0 gives size 0 and skips
            // the copy without dividing by zero. Rows past the count stay zero because the array
            // was just renewed.
            size = (currenttrainer[3] > 0) ? pokedata.Length / currenttrainer[3] : 0;
            for (i = 0; i < currenttrainer[3]; i++)
            {
                for (j = 0; j < size; j++)
                {
                    currentpokes[i, j] = pokedata[(i * size) + j];
                }
            }

            // Byte 0 is the type. Taking it before Type is set keeps Type_ValueChanged from
            // shifting the rows that were just read.
            currenttype = currenttrainer[0];

            // Each assignment below fires that control's handler, which writes the same value back
            // into currenttrainer, so showing the entry leaves it unchanged.
            TrainerClass.SelectedIndex = currenttrainer[1];
            // Items are two bytes, low byte first: bytes 4 and 5 of 0x2C and 0x01 give item 300.
            Item1.SelectedIndex = currenttrainer[4] | (currenttrainer[5] << 8);
            Item2.SelectedIndex = currenttrainer[6] | (currenttrainer[7] << 8);
            Item3.SelectedIndex = currenttrainer[8] | (currenttrainer[9] << 8);
            Item4.SelectedIndex = currenttrainer[10] | (currenttrainer[11] << 8);
            // Only 0x02 shows as checked; IsDoubleBattle_CheckedChanged writes 0x02 or 0x00 back
            // only when the box changes.
            IsDoubleBattle.Checked = (currenttrainer[16] == 0x02);
            Type.Value = currenttrainer[0];
            // If the count changes, NumberPokemon_ValueChanged already redraws the rows. The call
            // below still covers a count and type equal to the previous trainer's, where no event
            // fires.
            NumberPokemon.Value = currenttrainer[3];
            GetCurrentPokes();
        }

        /// <summary>
        /// Shows currentpokes in the six member rows. Row n is on while n is at most NumberPokemon.
        /// </summary>
        private void GetCurrentPokes()
        {
            GetCurrentPoke(0, Species1, PForm1, Level1, PItem1, Attack11, Attack12, Attack13, Attack14);
            GetCurrentPoke(1, Species2, PForm2, Level2, PItem2, Attack21, Attack22, Attack23, Attack24);
            GetCurrentPoke(2, Species3, PForm3, Level3, PItem3, Attack31, Attack32, Attack33, Attack34);
            GetCurrentPoke(3, Species4, PForm4, Level4, PItem4, Attack41, Attack42, Attack43, Attack44);
            GetCurrentPoke(4, Species5, PForm5, Level5, PItem5, Attack51, Attack52, Attack53, Attack54);
            GetCurrentPoke(5, Species6, PForm6, Level6, PItem6, Attack61, Attack62, Attack63, Attack64);
        }

        /// <summary>
        /// Shows row p, counted from 0, in one set of controls. Enabled flags are set before any
        /// value because the change handlers write only for enabled controls, so a row that is off
        /// keeps its bytes in currentpokes untouched.
        /// </summary>
        private void GetCurrentPoke(int p, ComboBox Species, ComboBox PForm, NumericUpDown Level, ComboBox PItem, params ComboBox[] Attacks)
        {
            int i, first;
            // Example: with NumberPokemon at 2, rows 0 and 1 are on and rows 2 to 5 are off.
            bool on = (p < NumberPokemon.Value);

            Species.Enabled = on;
            Level.Enabled = on;
            // The held item is there for types 2 and 3, the moves for types 1 and 3.
            PItem.Enabled = on && currenttype >= 0x02;
            foreach (ComboBox Attack in Attacks)
            {
                Attack.Enabled = on && (currenttype == 0x01 || currenttype == 0x03);
            }
            if (!on)
            {
                PForm.Enabled = false;
                return;
            }

            // Byte 2 is the level; byte 4, with bit 0 of byte 5 as bit 8, is the species. The
            // second Species_IndexChanged shows the forms even when the species did not change.
            Level.Value = currentpokes[p, 2];
            // Example: byte 4 of 0x2C and byte 5 of 0x0D give species 0x12C, 300; bits 2 and up of
            // byte 5 are the form, not the species.
            Species.SelectedIndex = currentpokes[p, 4] | ((currentpokes[p, 5] & 0x1) << 8);
            Species_IndexChanged(Species, PForm);
            // The held item is read only for types 2 and 3, whose rows keep it at bytes 6 and 7.
            if (PItem.Enabled)
            {
                PItem.SelectedIndex = currentpokes[p, 6] | (currentpokes[p, 7] << 8);
            }
            if (Attacks[0].Enabled)
            {
                // Four moves of two bytes each, low byte first, after the held item if there is one.
                first = (currenttype == 0x03) ? 8 : 6;
                for (i = 0; i < 4; i++)
                {
                    // Example: slot 2 of a type 3 row reads bytes 12 and 13, and of a type 1 row
                    // bytes 10 and 11.
                    Attacks[i].SelectedIndex = currentpokes[p, first + (i * 2)] | (currentpokes[p, first + 1 + (i * 2)] << 8);
                }
            }
        }

        #endregion

        #region Pokemon Forms Code

        /// <summary>
        /// Fills PForm with the forms of species num and selects formnum, falling back to 0 when it
        /// is out of range for that species. It then stores the selection in bits 2 and up of byte
        /// 5 of row p. It acts only when Game index 1 is chosen; otherwise the list and byte 5 are
        /// left as they are.
        /// </summary>
        private void AddPokemonForms(int p, int num, System.Windows.Forms.ComboBox PForm, int formnum)
        {
            if (Game.SelectedIndex == 1)
            {
                // The list is rebuilt on every call, so a species change never leaves the previous
                // species' forms behind.
                PForm.Items.Clear();
                switch (num)
                {
                    case 201:
                        PForm.Enabled = true;
                        PForm.Items.Add("A"); PForm.Items.Add("B"); PForm.Items.Add("C");
                        PForm.Items.Add("D"); PForm.Items.Add("E"); PForm.Items.Add("F");
                        PForm.Items.Add("G"); PForm.Items.Add("H"); PForm.Items.Add("I");
                        PForm.Items.Add("J"); PForm.Items.Add("K"); PForm.Items.Add("L");
                        PForm.Items.Add("M"); PForm.Items.Add("N"); PForm.Items.Add("O");
                        PForm.Items.Add("P"); PForm.Items.Add("Q"); PForm.Items.Add("R");
                        PForm.Items.Add("S"); PForm.Items.Add("T"); PForm.Items.Add("U");
                        PForm.Items.Add("V"); PForm.Items.Add("W"); PForm.Items.Add("X");
                        PForm.Items.Add("Y"); PForm.Items.Add("Z"); PForm.Items.Add("!"); PForm.Items.Add("?");
                        // Example: a stored form of 30 is past the 28 entries, so the first form
                        // is shown instead.
                        if (formnum < 28)
                        {
                            PForm.SelectedIndex = formnum;
                        }
                        else
                        {
                            PForm.SelectedIndex = 0;
                        }
                        // Species_IndexChanged has just cut byte 5 down to bit 0, so the OR only
                        // adds the form: form 3 with bit 0 set gives 0x01 | 0x0C = 0x0D.
                        currentpokes[p, 5] |= (byte)(PForm.SelectedIndex << 2);
                        break;
                    // Each case below repeats the first case's steps with its own names and number
                    // of forms.
                    case 386:
                        PForm.Enabled = true;
                        PForm.Items.Add("Normal"); PForm.Items.Add("Attack"); PForm.Items.Add("Defense"); PForm.Items.Add("Speed");
                        if (formnum < 4)
                        {
                            PForm.SelectedIndex = formnum;
                        }
                        else
                        {
                            PForm.SelectedIndex = 0;
                        }
                        currentpokes[p, 5] |= (byte)(PForm.SelectedIndex << 2);
                        break;
                    case 412:
                    case 413:
                        PForm.Enabled = true;
                        PForm.Items.Add("Plant"); PForm.Items.Add("Sand"); PForm.Items.Add("Trash");
                        if (formnum < 3)
                        {
                            PForm.SelectedIndex = formnum;
                        }
                        else
                        {
                            PForm.SelectedIndex = 0;
                        }
                        currentpokes[p, 5] |= (byte)(PForm.SelectedIndex << 2);
                        break;
                    case 422:
                    case 423:
                        PForm.Enabled = true;
                        PForm.Items.Add("West"); PForm.Items.Add("East");
                        if (formnum < 2)
                        {
                            PForm.SelectedIndex = formnum;
                        }
                        else
                        {
                            PForm.SelectedIndex = 0;
                        }
                        currentpokes[p, 5] |= (byte)(PForm.SelectedIndex << 2);
                        break;
                    case 479:
                        PForm.Enabled = true;
                        PForm.Items.Add("Normal"); PForm.Items.Add("Heat"); PForm.Items.Add("Wash");
                        PForm.Items.Add("Frost"); PForm.Items.Add("Spin"); PForm.Items.Add("Cut");
                        if (formnum < 6)
                        {
                            PForm.SelectedIndex = formnum;
                        }
                        else
                        {
                            PForm.SelectedIndex = 0;
                        }
                        currentpokes[p, 5] |= (byte)(PForm.SelectedIndex << 2);
                        break;
                    case 487:
                        PForm.Enabled = true;
                        PForm.Items.Add("Altered"); PForm.Items.Add("Origin");
                        if (formnum < 2)
                        {
                            PForm.SelectedIndex = formnum;
                        }
                        else
                        {
                            PForm.SelectedIndex = 0;
                        }
                        currentpokes[p, 5] |= (byte)(PForm.SelectedIndex << 2);
                        break;
                    case 492:
                        PForm.Enabled = true;
                        PForm.Items.Add("Land"); PForm.Items.Add("Sky");
                        if (formnum < 2)
                        {
                            PForm.SelectedIndex = formnum;
                        }
                        else
                        {
                            PForm.SelectedIndex = 0;
                        }
                        currentpokes[p, 5] |= (byte)(PForm.SelectedIndex << 2);
                        break;
                    case 493:
                        PForm.Enabled = true;
                        PForm.Items.Add("Normal"); PForm.Items.Add("Fighting"); PForm.Items.Add("Flying");
                        PForm.Items.Add("Poison"); PForm.Items.Add("Ground"); PForm.Items.Add("Rock");
                        PForm.Items.Add("Bug"); PForm.Items.Add("Ghost"); PForm.Items.Add("Steel");
                        PForm.Items.Add("???"); PForm.Items.Add("Fire"); PForm.Items.Add("Water");
                        PForm.Items.Add("Grass"); PForm.Items.Add("Electric"); PForm.Items.Add("Psychic");
                        PForm.Items.Add("Ice"); PForm.Items.Add("Dragon"); PForm.Items.Add("Dark");
                        if (formnum < 18)
                        {
                            PForm.SelectedIndex = formnum;
                        }
                        else
                        {
                            PForm.SelectedIndex = 0;
                        }
                        currentpokes[p, 5] |= (byte)(PForm.SelectedIndex << 2);
                        break;
                    // Species without forms get a disabled list and a byte 5 reduced to its
                    // species bit, so no old form bits stay in the row.
                    default:
                        if (PForm.Enabled)
                        {
                            PForm.Enabled = false;
                        }
                        currentpokes[p, 5] &= 0x1;
                        break;
                }
            }
        }

        #endregion

        #region Index Changed Code

        /// <summary>
        /// Stores a trainer item in bytes 4 to 11 of the entry, two bytes per item, low byte first.
        /// The slot comes from the digit that ends the control's name, so renaming a control
        /// changes where it writes. A name that does not end in a digit parses as 0, which is slot
        /// 0.
        /// </summary>
        private void Item_IndexChanged(System.Windows.Forms.ComboBox Item)
        {
            byte val1;

            byte.TryParse(Item.Name.Substring(Item.Name.Length - 1, 1), out val1);

            if (val1 > 0)
            {
                val1--;
            }

            // Example: Item3 gives slot 2 and bytes 8 and 9, and item 300 stores 0x2C then 0x01.
            currenttrainer[(val1 * 2) + 4] = (byte)(Item.SelectedIndex & 0xFF);
            currenttrainer[(val1 * 2) + 5] = (byte)((Item.SelectedIndex & 0xFF00) >> 8);
        }

        /// <summary>
        /// Stores the species of the row named by the control's last digit and refreshes that row's
        /// form list. Only enabled rows are written, so turning a row off keeps its bytes.
        /// </summary>
        private void Species_IndexChanged(System.Windows.Forms.ComboBox Species, System.Windows.Forms.ComboBox PForm)
        {
            byte val1, val2;

            byte.TryParse(Species.Name.Substring(Species.Name.Length - 1, 1), out val1);
            if (val1 > 0)
            {
                val1--;
            }

            if (Species.Enabled)
            {
                currentpokes[val1, 4] = (byte)(Species.SelectedIndex & 0xFF);
                // The form bits are kept before byte 5 is overwritten, so AddPokemonForms can
                // restore the stored form: 0x0D keeps 0x0C, which is form 3.
                val2 = (byte)(currentpokes[val1, 5] & 0xFC);
                // Byte 5 now holds only bit 8 of the species, and AddPokemonForms adds the form
                // back.
                currentpokes[val1, 5] = (byte)(((Species.SelectedIndex & 0xFF00) >> 8) & 0x1);
                AddPokemonForms(val1, Species.SelectedIndex, PForm, val2 >> 2);
            }
        }

        /// <summary>
        /// Stores a member's held item in bytes 6 and 7, where types 2 and 3 keep it. The box is
        /// disabled for other types, so their rows are not touched.
        /// </summary>
        private void PItem_IndexChanged(System.Windows.Forms.ComboBox PItem)
        {
            byte val1;

            byte.TryParse(PItem.Name.Substring(PItem.Name.Length - 1, 1), out val1);
            if (val1 > 0)
            {
                val1--;
            }

            if (PItem.Enabled)
            {
                currentpokes[val1, 6] = (byte)(PItem.SelectedIndex & 0xFF);
                currentpokes[val1, 7] = (byte)((PItem.SelectedIndex & 0xFF00) >> 8);
            }
        }

        /// <summary>
        /// Stores one move of one member. The second-last digit of the name is the member and the
        /// last is the slot, so Attack23 writes slot 2 of row 1.
        /// </summary>
        private void Attack_IndexChanged(System.Windows.Forms.ComboBox Attack)
        {
            byte val1, val2;

            if (Attack.Enabled)
            {
                byte.TryParse(Attack.Name.Substring(Attack.Name.Length - 2, 1), out val1);
                byte.TryParse(Attack.Name.Substring(Attack.Name.Length - 1, 1), out val2);
                if (val1 > 0)
                {
                    val1--;
                }
                if (val2 > 0)
                {
                    val2--;
                }

                // Rows with a held item put their moves after it, at 8, and otherwise start them
                // at 6. This matches GetCurrentPoke's reads for the types whose moves are enabled.
                if (currenttype == 0 || currenttype == 3)
                {
                    // Example: Attack23 writes bytes 12 and 13 in a type 3 row, and bytes 10 and
                    // 11 in a type 1 row.
                    currentpokes[val1, 8 + (val2 * 2)] = (byte)(Attack.SelectedIndex & 0xFF);
                    currentpokes[val1, 9 + (val2 * 2)] = (byte)((Attack.SelectedIndex & 0xFF00) >> 8);
                }
                else
                {
                    currentpokes[val1, 6 + (val2 * 2)] = (byte)(Attack.SelectedIndex & 0xFF);
                    currentpokes[val1, 7 + (val2 * 2)] = (byte)((Attack.SelectedIndex & 0xFF00) >> 8);
                }
            }
        }

        private void PForm_IndexChanged(System.Windows.Forms.ComboBox PForm)
        {
            byte val1;

            byte.TryParse(PForm.Name.Substring(PForm.Name.Length - 1, 1), out val1);
            if (val1 > 0)
            {
                val1--;
            }

            if (PForm.Enabled)
            {
                // The form goes in bits 2 and up while bits 0 and 1 are kept: a byte 5 of 0x01
                // with form 2 becomes 0x09.
                currentpokes[val1, 5] = (byte)((currentpokes[val1, 5] & 0x3) | (PForm.SelectedIndex << 2));
            }
        }

        /// <summary>
        /// Byte 1 of the trainer entry is the class, a value from 0 to 255 like the list built in
        /// the constructor.
        /// </summary>
        private void TrainerClass_SelectedIndexChanged(object sender, EventArgs e)
        {
            currenttrainer[1] = (byte)TrainerClass.SelectedIndex;
        }

        /// <summary>
        /// Byte 16 holds 0x02 when checked and 0x00 when not, the value the load step tests for.
        /// </summary>
        private void IsDoubleBattle_CheckedChanged(object sender, EventArgs e)
        {
            if (!IsDoubleBattle.Checked)
            {
                currenttrainer[16] = 0x00;
            }
            else
            {
                currenttrainer[16] = 0x02;
            }
        }

        /// <summary>
        /// Each of these wrappers passes its own control to the shared method, which finds the slot
        /// from the control's name.
        /// </summary>
        private void Item1_SelectedIndexChanged(object sender, EventArgs e)
        {
            Item_IndexChanged(Item1);
        }

        private void Item2_SelectedIndexChanged(object sender, EventArgs e)
        {
            Item_IndexChanged(Item2);
        }

        private void Item3_SelectedIndexChanged(object sender, EventArgs e)
        {
            Item_IndexChanged(Item3);
        }

        private void Item4_SelectedIndexChanged(object sender, EventArgs e)
        {
            Item_IndexChanged(Item4);
        }


        /// <summary>
        /// Each species box is paired with the form box of the same row, since a species change
        /// rebuilds that list.
        /// </summary>
        private void Species1_SelectedIndexChanged(object sender, EventArgs e)
        {
            Species_IndexChanged(Species1, PForm1);
        }

        private void Species2_SelectedIndexChanged(object sender, EventArgs e)
        {
            Species_IndexChanged(Species2, PForm2);
        }

        private void Species3_SelectedIndexChanged(object sender, EventArgs e)
        {
            Species_IndexChanged(Species3, PForm3);
        }

        private void Species4_SelectedIndexChanged(object sender, EventArgs e)
        {
            Species_IndexChanged(Species4, PForm4);
        }

        private void Species5_SelectedIndexChanged(object sender, EventArgs e)
        {
            Species_IndexChanged(Species5, PForm5);
        }

        private void Species6_SelectedIndexChanged(object sender, EventArgs e)
        {
            Species_IndexChanged(Species6, PForm6);
        }

        /// <summary>
        /// The held-item wrappers write only while their row is on and the type has a held item.
        /// </summary>
        private void PItem1_SelectedIndexChanged(object sender, EventArgs e)
        {
            PItem_IndexChanged(PItem1);
        }

        private void PItem2_SelectedIndexChanged(object sender, EventArgs e)
        {
            PItem_IndexChanged(PItem2);
        }

        private void PItem3_SelectedIndexChanged(object sender, EventArgs e)
        {
            PItem_IndexChanged(PItem3);
        }

        private void PItem4_SelectedIndexChanged(object sender, EventArgs e)
        {
            PItem_IndexChanged(PItem4);
        }

        private void PItem5_SelectedIndexChanged(object sender, EventArgs e)
        {
            PItem_IndexChanged(PItem5);
        }

        private void PItem6_SelectedIndexChanged(object sender, EventArgs e)
        {
            PItem_IndexChanged(PItem6);
        }

        /// <summary>
        /// The move wrappers are grouped by slot, one per member, and each names the box it
        /// forwards.
        /// </summary>
        private void Attack11_SelectedIndexChanged(object sender, EventArgs e)
        {
            Attack_IndexChanged(Attack11);
        }

        private void Attack21_SelectedIndexChanged(object sender, EventArgs e)
        {
            Attack_IndexChanged(Attack21);
        }

        private void Attack31_SelectedIndexChanged(object sender, EventArgs e)
        {
            Attack_IndexChanged(Attack31);
        }

        private void Attack41_SelectedIndexChanged(object sender, EventArgs e)
        {
            Attack_IndexChanged(Attack41);
        }

        private void Attack51_SelectedIndexChanged(object sender, EventArgs e)
        {
            Attack_IndexChanged(Attack51);
        }

        private void Attack61_SelectedIndexChanged(object sender, EventArgs e)
        {
            Attack_IndexChanged(Attack61);
        }

        private void Attack12_SelectedIndexChanged(object sender, EventArgs e)
        {
            Attack_IndexChanged(Attack12);
        }

        private void Attack22_SelectedIndexChanged(object sender, EventArgs e)
        {
            Attack_IndexChanged(Attack22);
        }

        private void Attack32_SelectedIndexChanged(object sender, EventArgs e)
        {
            Attack_IndexChanged(Attack32);
        }

        private void Attack42_SelectedIndexChanged(object sender, EventArgs e)
        {
            Attack_IndexChanged(Attack42);
        }

        private void Attack52_SelectedIndexChanged(object sender, EventArgs e)
        {
            Attack_IndexChanged(Attack52);
        }

        private void Attack62_SelectedIndexChanged(object sender, EventArgs e)
        {
            Attack_IndexChanged(Attack62);
        }

        private void Attack13_SelectedIndexChanged(object sender, EventArgs e)
        {
            Attack_IndexChanged(Attack13);
        }

        private void Attack23_SelectedIndexChanged(object sender, EventArgs e)
        {
            Attack_IndexChanged(Attack23);
        }

        private void Attack33_SelectedIndexChanged(object sender, EventArgs e)
        {
            Attack_IndexChanged(Attack33);
        }

        private void Attack43_SelectedIndexChanged(object sender, EventArgs e)
        {
            Attack_IndexChanged(Attack43);
        }

        private void Attack53_SelectedIndexChanged(object sender, EventArgs e)
        {
            Attack_IndexChanged(Attack53);
        }

        private void Attack63_SelectedIndexChanged(object sender, EventArgs e)
        {
            Attack_IndexChanged(Attack63);
        }

        private void Attack14_SelectedIndexChanged(object sender, EventArgs e)
        {
            Attack_IndexChanged(Attack14);
        }

        private void Attack24_SelectedIndexChanged(object sender, EventArgs e)
        {
            Attack_IndexChanged(Attack24);
        }

        private void Attack34_SelectedIndexChanged(object sender, EventArgs e)
        {
            Attack_IndexChanged(Attack34);
        }

        private void Attack44_SelectedIndexChanged(object sender, EventArgs e)
        {
            Attack_IndexChanged(Attack44);
        }

        private void Attack54_SelectedIndexChanged(object sender, EventArgs e)
        {
            Attack_IndexChanged(Attack54);
        }

        private void Attack64_SelectedIndexChanged(object sender, EventArgs e)
        {
            Attack_IndexChanged(Attack64);
        }

        /// <summary>
        /// A form picked by the user lands in byte 5 of its row through PForm_IndexChanged.
        /// </summary>
        private void PForm1_SelectedIndexChanged(object sender, EventArgs e)
        {
            PForm_IndexChanged(PForm1);
        }

        private void PForm2_SelectedIndexChanged(object sender, EventArgs e)
        {
            PForm_IndexChanged(PForm2);
        }

        private void PForm3_SelectedIndexChanged(object sender, EventArgs e)
        {
            PForm_IndexChanged(PForm3);
        }

        private void PForm4_SelectedIndexChanged(object sender, EventArgs e)
        {
            PForm_IndexChanged(PForm4);
        }

        private void PForm5_SelectedIndexChanged(object sender, EventArgs e)
        {
            PForm_IndexChanged(PForm5);
        }

        private void PForm6_SelectedIndexChanged(object sender, EventArgs e)
        {
            PForm_IndexChanged(PForm6);
        }

        #endregion

        #region Save Data Code

        /// <summary>
        /// Writes the current trainer back: first the 20-byte entry as it stands, then a party
        /// entry of NumberPokemon rows whose size follows from Type and Game. The arrays are
        /// written as they are, because every handler has already put its value into them.
        /// </summary>
        private void SaveAll_Click(object sender, EventArgs e)
        {
            int i, j;
            int pokesize = 0, pokesize2;
            byte[] pokearrays;

            datanr.ReplaceEntry(TrainerID.SelectedIndex, 0x14, currenttrainer);

            // A plain row is 6 bytes. A held item adds 2 and four moves add 8, giving 14 with
            // moves, 8 with an item and 16 with both, the layout GetCurrentPoke reads.
            switch ((int)Type.Value)
            {
                case 0:
                    pokesize = 0x06;
                    break;
                case 1:
                    pokesize = 0x0E;
                    break;
                case 2:
                    pokesize = 0x08;
                    break;
                case 3:
                    pokesize = 0x10;
                    break;
            }

            // Game index 1 adds 2 bytes to each row, so type 3 then reaches 0x12, the full width
            // of a currentpokes row.
            if (Game.SelectedIndex == 1)
            {
                pokesize += 0x02;
            }

            // Example: type 3 with Game index 1 and 4 members gives 4 * 18 = 72 bytes.
            pokesize2 = (int)NumberPokemon.Value * pokesize;
            pokearrays = new byte[pokesize2];

            // Only the first NumberPokemon rows are copied, and any bytes a row holds past
            // pokesize are left out.
            for (i = 0; i < (int)NumberPokemon.Value; i++)
            {
                for (j = 0; j < pokesize; j++)
                {
                    pokearrays[(i * pokesize) + j] = currentpokes[i, j];
                }
            }

            pokenr.ReplaceEntry(TrainerID.SelectedIndex, pokesize2, pokearrays);

            // When the entry got shorter, DeleteFromEnd is given the difference: an old 64 bytes
            // saved as 48 gives 16. A longer or equal entry makes no call.
            if (pokesize2 - oldsize < 0)
            {
                pokenr.DeleteFromEnd(oldsize - pokesize2);
            }
            // The entry in the file is now pokesize2 bytes long, so the next save compares with that.
            oldsize = pokesize2;
        }

        #endregion

        #region Numeric UpDown ValueChanged

        /// <summary>
        /// Stores a member's level in byte 2 of the row named by the control's last digit, only
        /// while that row is on.
        /// </summary>
        private void Level_ValueChanged(System.Windows.Forms.NumericUpDown Level)
        {
            byte val1;

            byte.TryParse(Level.Name.Substring(Level.Name.Length - 1, 1), out val1);
            if (val1 > 0)
            {
                val1--;
            }

            if (Level.Enabled)
            {
                currentpokes[val1, 2] = (byte)Level.Value;
            }
        }

        private void Level1_ValueChanged(object sender, EventArgs e)
        {
            Level_ValueChanged(Level1);
        }

        private void Level2_ValueChanged(object sender, EventArgs e)
        {
            Level_ValueChanged(Level2);
        }

        private void Level3_ValueChanged(object sender, EventArgs e)
        {
            Level_ValueChanged(Level3);
        }

        private void Level4_ValueChanged(object sender, EventArgs e)
        {
            Level_ValueChanged(Level4);
        }

        private void Level5_ValueChanged(object sender, EventArgs e)
        {
            Level_ValueChanged(Level5);
        }

        private void Level6_ValueChanged(object sender, EventArgs e)
        {
            Level_ValueChanged(Level6);
        }

        /// <summary>
        /// Switches the member rows to the layout of the new type, then redraws them. Types 0 and 1
        /// have no held item at bytes 6 and 7 and types 2 and 3 do, so bytes move only when a
        /// change crosses that line; going from 0 to 1 or from 2 to 3 keeps every byte where it is.
        /// </summary>
        private void Type_ValueChanged(object sender, EventArgs e)
        {
            int i, j;

            // During a load currenttype already equals the new value, so nothing is shifted or
            // written and the rows just read stay as they are.
            if (currenttype != (byte)Type.Value)
            {
                currenttrainer[0] = (byte)Type.Value;

                switch ((byte)Type.Value)
                {
                    case 0x00:
                    case 0x01:
                        // Dropping the held item moves bytes 8 to 0x11 down to 6 to 0x0F, so the
                        // first move lands at 6; bytes 0x10 and 0x11 keep their old values.
                        if (currenttype >= 0x02)
                        {
                            for (i = 0; i < 6; i++)
                            {
                                for (j = 0x06; j < 0x10; j++)
                                {
                                    currentpokes[i, j] = currentpokes[i, j + 2];
                                }
                            }
                        }
                        break;
                    case 0x02:
                    case 0x03:
                        if (currenttype <= 0x01)
                        {
                            for (i = 0; i < 6; i++)
                            {
                                // Counting down copies each byte before it is overwritten. Bytes 4
                                // to 0x0F move up to 6 to 0x11, so a move at 6 and 7 ends up at 8
                                // and 9.
                                for (j = 0x11; j >= 0x06; j--)
                                {
                                    currentpokes[i, j] = currentpokes[i, j - 2];
                                }
                                // The two freed bytes, which now hold a copy of the species bytes,
                                // become an empty held item of 0.
                                currentpokes[i, 0x06] = 0x00;
                                currentpokes[i, 0x07] = 0x00;
                            }
                        }
                        break;
                }

                // currenttype has to change after the shift, which tests the old type, and before
                // GetCurrentPokes, which lays out the rows by the new one.
                currenttype = (byte)Type.Value; // Don't move this line please

                GetCurrentPokes();
            }
        }

        /// <summary>
        /// Stores the member count in byte 3 and redraws the rows, turning each row on or off to
        /// match the count.
        /// </summary>
        private void NumberPokemon_ValueChanged(object sender, EventArgs e)
        {
            // A double battle can be set only with two or more members; the flag already in byte
            // 16 is not cleared here.
            IsDoubleBattle.Enabled = ((byte)NumberPokemon.Value >= 2);
            currenttrainer[3] = (byte)NumberPokemon.Value;
            GetCurrentPokes();
        }

        #endregion

        #region Numeric UpDown KeyUp

        /// <summary>
        /// Reading Value makes NumericUpDown parse any text typed since its last change.
        /// ValueChanged and the byte writes therefore follow each key, without waiting for focus to
        /// leave.
        /// </summary>
        private void UpDown_KeyUp(System.Windows.Forms.NumericUpDown UpDown)
        {
            decimal test = UpDown.Value;
        }

        /// <summary>
        /// Each key-up wrapper sends its own box through UpDown_KeyUp.
        /// </summary>
        private void Level1_KeyUp(object sender, KeyEventArgs e)
        {
            UpDown_KeyUp(Level1);
        }

        private void Level2_KeyUp(object sender, KeyEventArgs e)
        {
            UpDown_KeyUp(Level2);
        }

        private void Level3_KeyUp(object sender, KeyEventArgs e)
        {
            UpDown_KeyUp(Level3);
        }

        private void Level4_KeyUp(object sender, KeyEventArgs e)
        {
            UpDown_KeyUp(Level4);
        }

        private void Level5_KeyUp(object sender, KeyEventArgs e)
        {
            UpDown_KeyUp(Level5);
        }

        private void Level6_KeyUp(object sender, KeyEventArgs e)
        {
            UpDown_KeyUp(Level6);
        }

        private void Type_KeyUp(object sender, KeyEventArgs e)
        {
            UpDown_KeyUp(Type);
        }

        private void NumberPokemon_KeyUp(object sender, KeyEventArgs e)
        {
            UpDown_KeyUp(NumberPokemon);
        }

        #endregion

        /// <summary>
        /// Looks the typed trainer number up as an exact item text. A match enables both save
        /// commands and selects the item, which loads that trainer. Empty text or no match disables
        /// them, so SaveAll_Click is reached only with a listed index.
        /// </summary>
        private void TrainerID_TextChanged(object sender, EventArgs e)
        {
            int position = TrainerID.FindStringExact(TrainerID.Text);
            if (!(TrainerID.Text.Equals("") || position < 0))
            {
                SaveAll.Enabled = true;
                saveAllToolStripMenuItem.Enabled = true;
                // After the selection is made, the caret is put back after the number with nothing
                // selected, so typing can go on.
                TrainerID.SelectedIndex = position;
                TrainerID.SelectionStart = TrainerID.Text.Length;
                TrainerID.SelectionLength = 0;
            }
            else
            {
                SaveAll.Enabled = false;
                saveAllToolStripMenuItem.Enabled = false;
            }
        }

        /// <summary>
        /// TrainerID becomes usable once a game is chosen and the archives are open. OpenNarcs
        /// makes the same test, so the two steps can happen in either order.
        /// </summary>
        private void Game_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (Game.SelectedIndex >= 0)
            {
                TrainerID.Enabled = pokedataloaded;
            }
        }

        /// <summary>
        /// Frees the designer's component container when called with disposing set, then lets Form
        /// release the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
