/*
 * Windows form that drives a transmit beam-former board through one TXtools instance and keeps
 * what the user enters in a BeamFormProfile. Global set-up values are copied from the controls by
 * EnteredSetup and sent by Setup. Per-channel delay, duty and grid pattern go into profile.CHBeam
 * only when Set channel or Set all is pressed, and choosing another channel reloads the controls
 * from that array. The profile is written and read as XML, and loading pushes its values back into
 * the controls so that their own handlers run.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;
using FC_TIComponents;

namespace DebguTools
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Owns the board connection; every handler below goes through it, and closing the window
        /// disconnects it.
        /// </summary>
        private TXtools txTools = new TXtools();
        /// <summary>
        /// The state written to XML; LoadProfile replaces this object outright.
        /// </summary>
        private BeamFormProfile profile = new BeamFormProfile();

        public Form1()
        {
            InitializeComponent();

            txTools.InitTxtools();
            // One delay profile per channel, as SetupAllCHBeamFormer loops over 8.
            profile.CHBeam = new BeamDelay[8];
            for (int i = 0; i < profile.CHBeam.Length; i++)
            {
                // Every channel starts with the grid's initial pattern, so a channel never set
                // still has a pattern to show when selected.
                profile.CHBeam[i].sPattern = girdDisp1.GirdData;
            }
            // The set-up starts as the controls show it, so a profile saved before Setup loads back.
            EnteredSetup();
        }

        private void buttonConnect_Click(object sender, EventArgs e)
        {
            // Toggles on bConnected and reads it back afterward, so a failed connect leaves the
            // label at "Not connected" and the button at "Connect".
            if (!txTools.bConnected)
                txTools.ConncectBd(textBoxFpga.Text);
            else
                txTools.Disconnect();

            labelStatus.Text = txTools.bConnected ? "Connected" : "Not connected";
            buttonConnect.Text = txTools.bConnected ? "Disconnect" : "Connect";
        }

        private void buttonBoard_Click(object sender, EventArgs e)
        {
            labelBoard.Text = txTools.CheckBoard().ToString();
        }

        /// <summary>
        /// Only the constructor and Setup call this, so Save stores the values of the last Setup,
        /// not later edits that were never sent.
        /// </summary>
        private void EnteredSetup()
        {
            profile.bCCK = checkBoxCW.Checked;
            profile.bPllEn = checkBoxPllEn.Checked;
            profile.bInvFire = checkBoxInvFire.Checked;
            profile.bPllSelect = checkBoxPllSelect.Checked;
            // numericFreq has two decimal places; values such as 12.5 or 20.25 are exact as floats
            // and come back unchanged from a saved file.
            profile.PllFreq = (float)numericFreq.Value;
            profile.nPatternLen = (UInt32)numericPatternLen.Value;
            profile.nPatternLen2 = (UInt32)numericPatternLen2.Value;
        }

        private void buttonSetup_Click(object sender, EventArgs e)
        {
            EnteredSetup();
            // Pattern len 2 is sent only here, while the grid's cell count follows that control as
            // soon as it changes.
            txTools.SetupBeamFormer(profile.bCCK, profile.bPllEn, profile.bInvFire, profile.PllFreq,
                profile.nPatternLen, profile.nPatternLen2, profile.bPllSelect);
        }

        private void numericPatternLen2_ValueChanged(object sender, EventArgs e)
        {
            // The grid shows as many cells as the second pattern length, from 1 to 64.
            girdDisp1.GirdNumber = (int)numericPatternLen2.Value;
        }

        private void numericChannel_ValueChanged(object sender, EventArgs e)
        {
            // numericChannel runs from 0 to 7, matching the 8 entries of CHBeam. Edits not yet
            // stored with Set channel or Set all are overwritten here, and a stored value outside
            // a control's Minimum and Maximum makes its Value setter throw.
            BeamDelay beam = profile.CHBeam[(int)numericChannel.Value];
            numericDelay.Value = beam.lDelay;
            numericDutyType.Value = beam.cPhaseDelayKind;
            numericDutyDelay.Value = beam.cPhaseDelay;
            girdDisp1.GirdData = beam.sPattern;
        }

        private BeamDelay EnteredBeam()
        {
            // The casts fit because numericDelay stops at 131071, numericDutyType at 4095 and
            // numericDutyDelay at 7.
            BeamDelay beam = new BeamDelay();
            beam.lDelay = (UInt64)numericDelay.Value;
            beam.cPhaseDelayKind = (UInt16)numericDutyType.Value;
            beam.cPhaseDelay = (UInt16)numericDutyDelay.Value;
            beam.sPattern = girdDisp1.GirdData;
            return beam;
        }

        private void buttonSetChannel_Click(object sender, EventArgs e)
        {
            UInt32 channel = (UInt32)numericChannel.Value;
            BeamDelay beam = EnteredBeam();
            // Stored before sending, so Save and later channel switches see this entry.
            profile.CHBeam[channel] = beam;
            txTools.SetupCHBeamFormer(channel, beam.cPhaseDelayKind, beam.lDelay, beam.cPhaseDelay, beam.sPattern);
        }

        private void buttonSetAll_Click(object sender, EventArgs e)
        {
            BeamDelay beam = EnteredBeam();
            for (int i = 0; i < profile.CHBeam.Length; i++)
            {
                // Every channel gets the same entry, and Set all sends it in one call.
                profile.CHBeam[i] = beam;
            }
            txTools.SetupAllCHBeamFormer(beam.cPhaseDelayKind, beam.lDelay, beam.cPhaseDelay, beam.sPattern);
        }

        private void checkBoxFire_CheckedChanged(object sender, EventArgs e)
        {
            // Fire is the only switch kept in the profile; Reset, TR, Pulser and Max current are
            // not saved.
            profile.bFireStatus = checkBoxFire.Checked;
            txTools.FireBeamFormer(checkBoxFire.Checked);
        }

        private void checkBoxReset_CheckedChanged(object sender, EventArgs e)
        {
            txTools.ResetBeamFormer(checkBoxReset.Checked);
        }

        private void checkBoxTR_CheckedChanged(object sender, EventArgs e)
        {
            txTools.SetAllTRStatus(checkBoxTR.Checked);
        }

        private void checkBoxPulser_CheckedChanged(object sender, EventArgs e)
        {
            txTools.PulserSwitch(checkBoxPulser.Checked);
        }

        private void checkBoxMaxCurrent_CheckedChanged(object sender, EventArgs e)
        {
            txTools.PulserCurrentSwitch(checkBoxMaxCurrent.Checked);
        }

        private void buttonSetTR_Click(object sender, EventArgs e)
        {
            // Bit i of the word switches the TR output of channel i.
            UInt16 word = 0;
            foreach (int i in checkedListBoxTR.CheckedIndices)
            {
                // Example: CH0, CH2 and CH7 checked give 1 + 4 + 128 = 0x85.
                word |= (UInt16)(1 << i);
            }
            txTools.setTRStatus(ref word, 1);
        }

        private void buttonSave_Click(object sender, EventArgs e)
        {
            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
                SaveProfile(saveFileDialog1.FileName);
        }

        private void buttonLoad_Click(object sender, EventArgs e)
        {
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
                LoadProfile(openFileDialog1.FileName);
        }

        public void SaveProfile(string fileName)
        {
            XmlSerializer serializer = new XmlSerializer(typeof(BeamFormProfile));
            // StreamWriter replaces any existing file of that name.
            using (StreamWriter writer = new StreamWriter(fileName))
            {
                serializer.Serialize(writer, profile);
            }
        }

        /// <summary>
        /// Puts every value of the profile back into its control, so that the controls' own
        /// handlers run as if a user had set them.
        /// </summary>
        public void LoadProfile(string fileName)
        {
            XmlSerializer serializer = new XmlSerializer(typeof(BeamFormProfile));
            using (StreamReader reader = new StreamReader(fileName))
            {
                // A file that cannot be read as a BeamFormProfile throws here, before profile is
                // replaced.
                profile = (BeamFormProfile)serializer.Deserialize(reader);
            }

            // A control raises its changed event only when the value differs. So only Fire (which
            // sends FireBeamFormer) and Pattern len 2 (which sets the grid's cell count) act
            // beyond their control; the set-up values reach the board only when Setup is pressed
            // again.
            checkBoxCW.Checked = profile.bCCK;
            checkBoxPllEn.Checked = profile.bPllEn;
            checkBoxInvFire.Checked = profile.bInvFire;
            checkBoxPllSelect.Checked = profile.bPllSelect;
            numericFreq.Value = (decimal)profile.PllFreq;
            numericPatternLen.Value = profile.nPatternLen;
            numericPatternLen2.Value = profile.nPatternLen2;
            checkBoxFire.Checked = profile.bFireStatus;
            // The channel selector keeps its value, so its handler is called directly to show the
            // loaded entry for the selected channel.
            numericChannel_ValueChanged(numericChannel, EventArgs.Empty);
        }

        private void Form1_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Runs however the window closes.
            txTools.Disconnect();
        }
    }
}
