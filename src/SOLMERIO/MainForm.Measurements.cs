/*
 * Builds synthetic film, black-body and extracted radiation spectra for the main form, and handles
 * the menus and keys that drive them. Menu and key handlers write shared GlobVar settings and the
 * film thickness in SpectrumsViewerUnit.fthick. GenerateFilmSpectrum turns those settings into a
 * theoretical reflection or transmission curve of a film on a substrate. The calculate handler
 * derives Maximums, Minimums, Substrate n and Film n curves from a selected measured spectrum, and
 * GenerateFilmSpectrum can read the last two back by name when a refractive-index source is 3.
 * Each generator adds its Spectrum to ASpectProjectInstance.Spectrums (or swaps it for the
 * selected one), raises OnSpectrumCapture and refreshes the GUI, so list order and the Selected
 * flags are the shared state.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace SOLMERIO
{
    // Основная форма приложения
    public partial class MainForm : Form
    {
        #region ASPECT_APP_SPECTRUMS_VIEWER

        private void generateTheoreticalSpectrumToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Computes one synthetic film spectrum over the CCD pixel grid from the chosen film and
        /// substrate index sources and the thickness in fthick. It then either adds the curve as a
        /// new selected spectrum (new_spectrum true) or swaps it in for the highest-index selected
        /// spectrum (false), which is how the thickness keys and Regenerate update the curve in
        /// place.
        /// </summary>
        private void GenerateFilmSpectrum(bool new_spectrum)
        {
            // The pixel array starts zero-filled, so every pixel the loop skips (materials not
            // ready, non-positive n) stays at 0.
            Spectrum virtual_spectrum = new Spectrum();
            virtual_spectrum.VirtualSpectrum = new ushort[Spectrum.CCDPixels];
            double nf, ns, l;
            Random r = new Random();
            // Noise is a percentage of full scale: noise = 10 gives (int)(65535 * 10 / 100) = 6553
            // counts.
            int noise_level = (int)(65535 * this.SpectrumsViewerUnit.fthick.noise / 100.0f);
            // Index 0 doubles as "not found", so a curve stored at list position 0 is never used
            // as a measured n source below.
            int substrate_n_id = 0;
            int film_n_id = 0;
            string name;

            // When several spectra share a name, the loop keeps the highest index, which is the
            // one the calculate handler added most recently.
            for (int i = 0; i < ASpectProjectInstance.Spectrums.Count; i++)
            {
                if (ASpectProjectInstance.Spectrums[i].SpectrumName == "Substrate n")
                {
                    substrate_n_id = i;
                }
                if (ASpectProjectInstance.Spectrums[i].SpectrumName == "Film n")
                {
                    film_n_id = i;
                }
            }

            for (int i = 0; i < virtual_spectrum.VirtualSpectrum.Length; i++)
            {
                // Both the selected film and the selected substrate material must report Ready;
                // otherwise the whole spectrum stays at zero.
                if ((this.SpectrumsViewerUnit.TF.TFM[this.SpectrumsViewerUnit.TF.TFM_Selected_Number].Ready == true) && (this.SpectrumsViewerUnit.TS.TFM[this.SpectrumsViewerUnit.TS.TFM_Selected_Number].Ready == true))
                {
                    // Pixels map linearly onto 180 nm up to, but not including, 1080 nm; the
                    // middle pixel i = CCDPixels / 2 gives l = 180 + 450 = 630.
                    l = 180 + 900.0f * i / Spectrum.CCDPixels; // Lambda
                    // n = 1 is the fallback for an unset source value (anything other than 1, 2 or
                    // 3) and for a missing measured curve.
                    nf = 1.0d; // n of film
                    ns = 1.0d; // n of substrate

                    switch (GlobVar.FilmTheoreticalNSource)
                    {
                        //n 1 - n from the DB file
                        case 1:
                            // Source 1 reads the wavelength-dependent n of the selected film
                            // material, while source 2 uses the single n value held by fmnT for
                            // every wavelength.
                            nf = this.SpectrumsViewerUnit.TF.Get_N(l);
                            break;
                        //n 2 - n from the empirical formula
                        case 2:
                            nf = this.SpectrumsViewerUnit.fmnT.n;
                            break;
                        //n 3 - n from the measurements
                        case 3:
                            if (film_n_id != 0)
                            {
                                // Source 3 samples the "Film n" curve at this wavelength and
                                // divides the value by 10 before using it as the index.
                                nf = ASpectProjectInstance.Spectrums[film_n_id].GetSpectrumValue((float)l) / 10.0f;
                            }
                            else
                            {
                                nf = 1.0d;
                            }
                            break;
                    }

                    // Same three sources as the film, read from the substrate material (TS), the
                    // smnT value or the "Substrate n" curve.
                    switch (GlobVar.SubstrateTheoreticalNSource)
                    {
                        //n 1 - n from the DB
                        case 1:
                            ns = this.SpectrumsViewerUnit.TS.Get_N(l);
                            break;
                        //n 2 - n from empirical formula
                        case 2:
                            ns = this.SpectrumsViewerUnit.smnT.n;
                            break;
                        //n 3 - n from the measurements
                        case 3:
                            if (substrate_n_id != 0)
                            {
                                ns = ASpectProjectInstance.Spectrums[substrate_n_id].GetSpectrumValue((float)l) / 10.0f;
                            }
                            else
                            {
                                ns = 1.0d;
                            }
                            break;
                    }


                    // A non-positive index from any source makes the pixel 0 instead of calling
                    // the film formula.
                    if ((nf > 0) && (ns > 0))
                    {
                        // The shared transmit flag picks transmission or reflection; both calls
                        // pass zero for the film and substrate extinction arguments.
                        if (GlobVar.FilmTheoreticalTransmit)
                        {
                            // The returned fraction is scaled to 16-bit counts: 0.5 becomes
                            // (ushort)32767.5 = 32767.
                            virtual_spectrum.VirtualSpectrum[i] =
                                (ushort)(65535
                                *
                                Calculation.FilmTSpectrum(l, nf, 0.0d, ns, 0.0d, this.SpectrumsViewerUnit.fthick.d)
                                );
                        }
                        else
                        {
                            virtual_spectrum.VirtualSpectrum[i] =
                                (ushort)(65535
                                *
                                Calculation.FilmRSpectrum(l, nf, 0.0d, ns, 0.0d, this.SpectrumsViewerUnit.fthick.d)
                                );
                        }
                    }
                    else
                        virtual_spectrum.VirtualSpectrum[i] = 0;

                    // Optional noise is added per pixel after the clean value, and the result is
                    // clamped into 0..65535 instead of wrapping.
                    if (this.SpectrumsViewerUnit.fthick.enable_noise)
                    {
                        // Random.Next excludes its upper bound, so with noise_level 6553 the
                        // offset ranges from -6553 to 6552.
                        Int16 noise_value = (Int16)r.Next(-noise_level, noise_level);
                        if (noise_value > 0)
                        {
                            // The sum is computed as int, so the test sees values above 65535
                            // before they would wrap in the ushort.
                            if (virtual_spectrum.VirtualSpectrum[i] + (ushort)noise_value <= 65535)
                                virtual_spectrum.VirtualSpectrum[i] += (ushort)noise_value;
                            else
                                virtual_spectrum.VirtualSpectrum[i] = 65535;
                        }
                        else
                        {
                            // Zero and negative offsets take this branch; the offset is negated so
                            // it can be subtracted as an unsigned amount.
                            Int16 noise_shift = (Int16)(-noise_value);
                            // Subtraction only happens when the pixel is larger than the shift;
                            // otherwise the pixel is pinned at 0 rather than wrapping.
                            if (virtual_spectrum.VirtualSpectrum[i] > (ushort)noise_shift)
                                virtual_spectrum.VirtualSpectrum[i] -= (ushort)noise_shift;
                            else
                                virtual_spectrum.VirtualSpectrum[i] = 0;
                        }

                    }
                }
            }

            // Alpha 64 keeps the thick synthetic curve translucent over the measured spectra.
            virtual_spectrum.pen = new Pen(Color.FromArgb(64, Color.BlueViolet));
            virtual_spectrum.pen.Width = 3.0f;
            virtual_spectrum.SpectrumVisibility = true;
            virtual_spectrum.Type = SpectrumType.Standart;
            virtual_spectrum.DateCreated = DateTime.Now;

            // The name reads as "<film material> on the <substrate material>" from the two
            // selected entries.
            name = SpectrumsViewerUnit.TF.TFM[SpectrumsViewerUnit.TF.TFM_Selected_Number].Name + " on the " + SpectrumsViewerUnit.TS.TFM[SpectrumsViewerUnit.TS.TFM_Selected_Number].Name;
            virtual_spectrum.SpectrumName = name;
            // Calibration is built after every pixel, noise included, is set.
            virtual_spectrum.CreateCalibratedSpectrum(ASpectAppSettingsInstance.CalibrationLinesList);

            // New mode: clear every selection first so the added curve ends up as the only
            // selected spectrum.
            if (new_spectrum)
            {
                for (int i = ASpectProjectInstance.Spectrums.Count - 1; i >= 0; i--)
                {
                    ASpectProjectInstance.Spectrums[i].Selected = false;
                }

                ASpectProjectInstance.Spectrums.Add(virtual_spectrum);
                ASpectProjectInstance.Spectrums[ASpectProjectInstance.Spectrums.Count - 1].Selected = true;
            }
            else
            {
                // Replace mode: scanning from the end finds the highest-index selected spectrum.
                // When nothing is selected, nothing is added or removed, but the event and GUI
                // refresh below still run.
                if (ASpectProjectInstance.Spectrums.Count > 0)
                {
                    for (int i = ASpectProjectInstance.Spectrums.Count - 1; i >= 0; i--)
                    {
                        if (ASpectProjectInstance.Spectrums[i].Selected == true)
                        {
                            ASpectProjectInstance.Spectrums[i].Selected = false;
                            // Removing and then adding moves the regenerated curve to the end of
                            // the list, not to the old position, and it stays selected so the next
                            // key press replaces it again.
                            ASpectProjectInstance.Spectrums.Remove(ASpectProjectInstance.Spectrums[i]);
                            ASpectProjectInstance.Spectrums.Add(virtual_spectrum);
                            virtual_spectrum.Selected = true;
                            break;
                        }
                    }
                }
            }

            // Notify the app logic that spectrums new
            SpectrumsViewerUnit.GenerateSpectrumsViewerEvent(SpectrumEventType.OnSpectrumCapture);

            // Generating always leaves the app in the "has spectra" state that enables Calculate
            // and Regenerate in the Measurements menu.
            this.ASpectAppStateInstance = ASpectAppState.ProjectContainsAtLeastOneSpectrum;
            this.UpdateASpectGUI();
        }

        /// <summary>
        /// Toggles the check mark and mirrors it into GlobVar.FilmMeasurementShow.
        /// </summary>
        private void enableAnalisysToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.enableAnalisysToolStripMenuItem.Checked = !this.enableAnalisysToolStripMenuItem.Checked;
            if (this.enableAnalisysToolStripMenuItem.Checked == true)
            {
                GlobVar.FilmMeasurementShow = true;
            }
            else
            {
                GlobVar.FilmMeasurementShow = false;
            }
        }

        private void filmThicknessToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.SpectrumsViewerUnit.fthick.Show();
        }

        /// <summary>
        /// Refreshes every check mark and enabled state in the Measurements menu from GlobVar each
        /// time the menu is clicked, so items reflect changes made elsewhere, for example by the
        /// calculate handler.
        /// </summary>
        private void tsmiMeasurements_Click(object sender, EventArgs e)
        {
            if (GlobVar.FilmTheoreticalTransmit)
            {
                this.toolStripMenuItemTheoretReflect.Checked = false;
                this.toolStripMenuItemTheoretTransmit.Checked = true;
            }
            else
            {
                this.toolStripMenuItemTheoretReflect.Checked = true;
                this.toolStripMenuItemTheoretTransmit.Checked = false;
            }

            if (GlobVar.FilmMeasurementTransmit)
            {
                this.toolStripMenuItemMeasReflect.Checked = false;
                this.toolStripMenuItemMeasTransmit.Checked = true;
            }
            else
            {
                this.toolStripMenuItemMeasReflect.Checked = true;
                this.toolStripMenuItemMeasTransmit.Checked = false;
            }

            // Each n source is 1 (database), 2 (single n value) or 3 (measured curve); any other
            // value leaves that group's check marks unchanged.
            switch (GlobVar.FilmTheoreticalNSource)
            {
                case 1:
                    this.toolStripMenuItemTheoretFilmDB.Checked = true;
                    this.toolStripMenuItemTheoretFilmN.Checked = false;
                    this.filmNFromTheRealToolStripMenuItem.Checked = false;
                    break;
                case 2:
                    this.toolStripMenuItemTheoretFilmDB.Checked = false;
                    this.toolStripMenuItemTheoretFilmN.Checked = true;
                    this.filmNFromTheRealToolStripMenuItem.Checked = false;
                    break;
                case 3:
                    this.toolStripMenuItemTheoretFilmDB.Checked = false;
                    this.toolStripMenuItemTheoretFilmN.Checked = false;
                    this.filmNFromTheRealToolStripMenuItem.Checked = true;
                    break;
            }
            switch (GlobVar.SubstrateTheoreticalNSource)
            {
                case 1:
                    this.toolStripMenuItemTheoretSubstrDB.Checked = true;
                    this.toolStripMenuItemTheoretSubstrN.Checked = false;
                    this.substrateNFromTheRealMeasurementToolStripMenuItem.Checked = false;
                    break;
                case 2:
                    this.toolStripMenuItemTheoretSubstrDB.Checked = false;
                    this.toolStripMenuItemTheoretSubstrN.Checked = true;
                    this.substrateNFromTheRealMeasurementToolStripMenuItem.Checked = false;
                    break;
                case 3:
                    this.toolStripMenuItemTheoretSubstrDB.Checked = false;
                    this.toolStripMenuItemTheoretSubstrN.Checked = false;
                    this.substrateNFromTheRealMeasurementToolStripMenuItem.Checked = true;
                    break;
            }

            switch (GlobVar.FilmMeasurementNSource)
            {
                case 1:
                    this.toolStripMenuItemMeasFilmDB.Checked = true;
                    this.toolStripMenuItemMeasFilmN.Checked = false;
                    this.toolStripMenuItemMeasFilmMeas.Checked = false;
                    break;
                case 2:
                    this.toolStripMenuItemMeasFilmDB.Checked = false;
                    this.toolStripMenuItemMeasFilmN.Checked = true;
                    this.toolStripMenuItemMeasFilmMeas.Checked = false;
                    break;
                case 3:
                    this.toolStripMenuItemMeasFilmDB.Checked = false;
                    this.toolStripMenuItemMeasFilmN.Checked = false;
                    this.toolStripMenuItemMeasFilmMeas.Checked = true;
                    break;
            }
            switch (GlobVar.SubstrateMeasurementNSource)
            {
                case 1:
                    this.toolStripMenuItemMeasSubstrDB.Checked = true;
                    this.toolStripMenuItemMeasSubstrN.Checked = false;
                    this.toolStripMenuItemMeasSubstrMeas.Checked = false;
                    break;
                case 2:
                    this.toolStripMenuItemMeasSubstrDB.Checked = false;
                    this.toolStripMenuItemMeasSubstrN.Checked = true;
                    this.toolStripMenuItemMeasSubstrMeas.Checked = false;
                    break;
                case 3:
                    this.toolStripMenuItemMeasSubstrDB.Checked = false;
                    this.toolStripMenuItemMeasSubstrN.Checked = false;
                    this.toolStripMenuItemMeasSubstrMeas.Checked = true;
                    break;
            }

            // Generate needs both theoretical sources set to a non-zero value.
            if ((GlobVar.FilmTheoreticalNSource != 0) && (GlobVar.SubstrateTheoreticalNSource != 0))
            {
                this.toolStripMenuItemTheoretGenerate.Enabled = true;
            }
            else
            {
                this.toolStripMenuItemTheoretGenerate.Enabled = false;
            }

            // The "from real measurement" items stay disabled until the calculate handler has
            // built the Substrate n and Film n curves and set FilmNCalcReady.
            if (GlobVar.FilmNCalcReady)
            {
                this.filmNFromTheRealToolStripMenuItem.Enabled = true;
                this.substrateNFromTheRealMeasurementToolStripMenuItem.Enabled = true;
            }
            else
            {
                this.filmNFromTheRealToolStripMenuItem.Enabled = false;
                this.substrateNFromTheRealMeasurementToolStripMenuItem.Enabled = false;
            }

            // Calculate and Regenerate both work on existing spectra, so they depend on the app
            // state set by the generators.
            if (ASpectAppStateInstance == ASpectAppState.ProjectContainsAtLeastOneSpectrum)
            {
                this.calculateToolStripMenuItem.Enabled = true;
                this.toolStripMenuItemTheoretRegenerate.Enabled = true;
            }
            else
            {
                this.calculateToolStripMenuItem.Enabled = false;
                this.toolStripMenuItemTheoretRegenerate.Enabled = false;
            }
        }

        private void MainForm_KeyPress(object sender, KeyPressEventArgs e)
        {

        }

        private void SpectrumsViewerUnit_KeyDown(object sender, KeyEventArgs e)
        {

        }

        private void SpectrumsViewerUnit_KeyPress(object sender, KeyPressEventArgs e)
        {

        }

        /// <summary>
        /// Keyboard control of the theoretical thickness: arrows nudge fthick.d and regenerate the
        /// selected curve in place, and Ctrl+N starts a new curve from the measured thickness.
        /// </summary>
        private void MainForm_KeyUp(object sender, KeyEventArgs e)
        {

            // Keys work only when the project has spectra and both theoretical n sources are
            // non-zero, the same precondition that enables Generate.
            if ((ASpectProjectInstance.Spectrums.Count > 0) && (GlobVar.FilmTheoreticalNSource != 0) && (GlobVar.SubstrateTheoreticalNSource != 0))
            {
                switch (e.KeyValue)
                {
                    //GreyCurve++
                    case (int)Keys.Up:
                        // Modifiers are checked in order Ctrl, Shift, Alt, so Ctrl+Shift+Up adds
                        // 10, not 100; without modifiers the step is 1.
                        if (e.Control)
                        {
                            this.SpectrumsViewerUnit.fthick.d += 10;
                        }
                        else
                        {
                            if (e.Shift)
                            {
                                this.SpectrumsViewerUnit.fthick.d += 100;
                            }
                            else
                            {
                                if (e.Alt)
                                {
                                    this.SpectrumsViewerUnit.fthick.d += 0.1f;
                                }
                                else
                                {
                                    this.SpectrumsViewerUnit.fthick.d += 1;
                                }
                            }
                        }

                        // Passing false replaces the selected spectrum, so repeated presses update
                        // one curve instead of piling up new ones.
                        this.GenerateFilmSpectrum(false);
                        IsProjectSaved = false;
                        break;

                    //GreyCurve--
                    case (int)Keys.Down:
                        if (e.Control)
                        {
                            this.SpectrumsViewerUnit.fthick.d -= 10;
                        }
                        else
                        {
                            if (e.Shift)
                            {
                                this.SpectrumsViewerUnit.fthick.d -= 100;
                            }
                            else
                            {
                                if (e.Alt)
                                {
                                    this.SpectrumsViewerUnit.fthick.d -= 0.1f;
                                }
                                else
                                {
                                    this.SpectrumsViewerUnit.fthick.d -= 1;
                                }
                            }
                        }

                        this.GenerateFilmSpectrum(false);
                        IsProjectSaved = false;
                        break;

                    // Set standard measured value
                    case (int)Keys.N:
                        // Ctrl+N does nothing unless MF holds a positive measured thickness;
                        // otherwise that value is copied into fthick.d and a new, separate curve
                        // is added.
                        if (e.Control)
                        {
                            if (this.SpectrumsViewerUnit.MF.Film_d > 0.0d)
                            {
                                this.SpectrumsViewerUnit.fthick.d = (float)this.SpectrumsViewerUnit.MF.Film_d;
                                this.GenerateFilmSpectrum(true);
                                IsProjectSaved = false;
                            }
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// The handlers below set a GlobVar mode or source and sync the matching check marks; the
        /// mode is read at the next generation or calculation.
        /// </summary>
        private void toolStripMenuItemTheoretReflect_Click(object sender, EventArgs e)
        {
            GlobVar.FilmTheoreticalTransmit = false;
            this.toolStripMenuItemTheoretReflect.Checked = true;
            this.toolStripMenuItemTheoretTransmit.Checked = false;
        }

        private void toolStripMenuItemTheoretTransmit_Click(object sender, EventArgs e)
        {
            GlobVar.FilmTheoreticalTransmit = true;
            this.toolStripMenuItemTheoretTransmit.Checked = true;
            this.toolStripMenuItemTheoretReflect.Checked = false;
        }

        /// <summary>
        /// Choosing the database source also opens the film material picker for the theoretical
        /// curve.
        /// </summary>
        private void toolStripMenuItemTheoretFilmDB_Click(object sender, EventArgs e)
        {
            GlobVar.FilmTheoreticalNSource = 1;
            this.SpectrumsViewerUnit.ShowFilmMaterialTheoretical();
        }

        /// <summary>
        /// N_Update refreshes the single-n window before it is shown.
        /// </summary>
        private void toolStripMenuItemTheoretFilmN_Click(object sender, EventArgs e)
        {
            GlobVar.FilmTheoreticalNSource = 2;
            this.SpectrumsViewerUnit.fmnT.N_Update();
            this.SpectrumsViewerUnit.fmnT.Show();
        }

        /// <summary>
        /// Source 3 needs the "Film n" curve from the calculate handler; without it
        /// GenerateFilmSpectrum falls back to n = 1.
        /// </summary>
        private void filmNFromTheRealToolStripMenuItem_Click(object sender, EventArgs e)
        {
            GlobVar.FilmTheoreticalNSource = 3;
        }

        private void toolStripMenuItemTheoretSubstrDB_Click(object sender, EventArgs e)
        {
            GlobVar.SubstrateTheoreticalNSource = 1;
            this.SpectrumsViewerUnit.ShowSubstrateMaterialTheoretical();
        }

        private void toolStripMenuItemTheoretSubstrN_Click(object sender, EventArgs e)
        {
            GlobVar.SubstrateTheoreticalNSource = 2;
            this.SpectrumsViewerUnit.smnT.N_Update();
            this.SpectrumsViewerUnit.smnT.Show();
        }

        private void substrateNFromTheRealMeasurementToolStripMenuItem_Click(object sender, EventArgs e)
        {
            GlobVar.SubstrateTheoreticalNSource = 3;
        }

        private void toolStripMenuItemTheoretThickness_Click(object sender, EventArgs e)
        {
            this.SpectrumsViewerUnit.fthick.Show();
        }

        /// <summary>
        /// Adds a new curve and marks the project unsaved; GenerateFilmSpectrum already sets the
        /// app state, so the assignment here repeats it.
        /// </summary>
        private void toolStripMenuItemTheoretGenerate_Click(object sender, EventArgs e)
        {
            this.GenerateFilmSpectrum(true);
            ASpectAppStateInstance = ASpectAppState.ProjectContainsAtLeastOneSpectrum;
            IsProjectSaved = false;
        }

        /// <summary>
        /// Replaces the currently selected spectrum with a curve computed from the current
        /// settings.
        /// </summary>
        private void toolStripMenuItemTheoretRegenerate_Click(object sender, EventArgs e)
        {
            this.GenerateFilmSpectrum(false);
            IsProjectSaved = false;
        }

        private void SpectrumsViewerUnit_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// The measurement-mode handlers feed the calculate handler, which chooses between the T
        /// and R formulas based on FilmMeasurementTransmit.
        /// </summary>
        private void toolStripMenuItemMeasReflect_Click(object sender, EventArgs e)
        {
            GlobVar.FilmMeasurementTransmit = false;
            this.toolStripMenuItemMeasReflect.Checked = true;
            this.toolStripMenuItemMeasTransmit.Checked = false;
        }

        private void toolStripMenuItemMeasTransmit_Click(object sender, EventArgs e)
        {
            GlobVar.FilmMeasurementTransmit = true;
            this.toolStripMenuItemMeasTransmit.Checked = true;
            this.toolStripMenuItemMeasReflect.Checked = false;
        }

        /// <summary>
        /// Opens the film material picker that belongs to the measurement settings.
        /// </summary>
        private void toolStripMenuItemMeasFilmDB_Click(object sender, EventArgs e)
        {
            GlobVar.FilmMeasurementNSource = 1;
            this.SpectrumsViewerUnit.ShowFilmMaterialMeasured();
        }

        private void toolStripMenuItemMeasFilmN_Click(object sender, EventArgs e)
        {
            GlobVar.FilmMeasurementNSource = 2;
            this.SpectrumsViewerUnit.fmnM.N_Update();
            this.SpectrumsViewerUnit.fmnM.Show();
        }

        private void toolStripMenuItemMeasFilmMeas_Click(object sender, EventArgs e)
        {
            GlobVar.FilmMeasurementNSource = 3;
        }

        private void toolStripMenuItemMeasSubstrDB_Click(object sender, EventArgs e)
        {
            GlobVar.SubstrateMeasurementNSource = 1;
            this.SpectrumsViewerUnit.ShowSubstrateMaterialMeasured();
        }

        private void toolStripMenuItemMeasSubstrN_Click(object sender, EventArgs e)
        {
            GlobVar.SubstrateMeasurementNSource = 2;
            this.SpectrumsViewerUnit.smnM.N_Update();
            this.SpectrumsViewerUnit.smnM.Show();
        }

        private void toolStripMenuItemMeasSubstrMeas_Click(object sender, EventArgs e)
        {
            GlobVar.SubstrateMeasurementNSource = 3;
        }

        /// <summary>
        /// Derives four curves from the selected measured spectrum and adds them in a fixed order:
        /// Maximums, Minimums, Substrate n, Film n. The later steps find their inputs by position
        /// from the end of the list, so that order must be kept.
        /// </summary>
        private void calculateToolStripMenuItem_Click(object sender, EventArgs e)
        {
            int current_spectrum_index = -1;

            // Scanning downward and overwriting the index leaves the lowest selected index, unlike
            // GenerateFilmSpectrum, which takes the highest.
            for (int i = ASpectProjectInstance.Spectrums.Count - 1; i >= 0; i--)
            {
                if (ASpectProjectInstance.Spectrums[i].Selected == true)
                {
                    current_spectrum_index = i;
                }
            }

            // With nothing selected, the handler adds nothing and leaves the flags untouched.
            if (current_spectrum_index >= 0)
            {
                Spectrum vspec;

                vspec = new Spectrum();
                vspec.VirtualSpectrum = new ushort[Spectrum.CCDPixels];
                vspec.pen = new Pen(Color.FromArgb(64, Color.DarkOliveGreen));
                vspec.pen.Width = 1.0f;
                vspec.SpectrumVisibility = true;
                vspec.Type = SpectrumType.Standart;
                vspec.DateCreated = DateTime.Now;
                vspec.SpectrumName = "Maximums";
                vspec.CreateCalibratedSpectrum(ASpectAppSettingsInstance.CalibrationLinesList);
                // Maximums and Minimums are both computed from the RealSpectrum data of the
                // selected spectrum.
                vspec.RealSpectrum = Calculation.MaxCurve(ASpectProjectInstance.Spectrums[current_spectrum_index].RealSpectrum);
                ASpectProjectInstance.Spectrums.Add(vspec);

                vspec = new Spectrum();
                vspec.VirtualSpectrum = new ushort[Spectrum.CCDPixels];
                vspec.pen = new Pen(Color.FromArgb(64, Color.Olive));
                vspec.pen.Width = 1.0f;
                vspec.SpectrumVisibility = true;
                vspec.Type = SpectrumType.Standart;
                vspec.DateCreated = DateTime.Now;
                vspec.SpectrumName = "Minimums";
                vspec.CreateCalibratedSpectrum(ASpectAppSettingsInstance.CalibrationLinesList);
                vspec.RealSpectrum = Calculation.MinCurve(ASpectProjectInstance.Spectrums[current_spectrum_index].RealSpectrum);
                ASpectProjectInstance.Spectrums.Add(vspec);

                vspec = new Spectrum();
                vspec.VirtualSpectrum = new ushort[Spectrum.CCDPixels];

                for (int i = 0; i < Spectrum.CCDPixels; i++)
                {
                    vspec.VirtualSpectrum[i] = 0;
                }

                vspec.pen = new Pen(Color.FromArgb(64, Color.Orange));
                vspec.pen.Width = 1.0f;
                vspec.SpectrumVisibility = true;
                vspec.Type = SpectrumType.Standart;
                vspec.DateCreated = DateTime.Now;
                vspec.SpectrumName = "Substrate n";
                vspec.CreateCalibratedSpectrum(ASpectAppSettingsInstance.CalibrationLinesList);
                // At this point Count - 2 is Maximums and Count - 1 is Minimums, so transmission
                // derives substrate n from the maximum curve and reflection from the minimum
                // curve.
                if (GlobVar.FilmMeasurementTransmit)
                {
                    vspec.RealSpectrum = Calculation.Create_T_NS(ASpectProjectInstance.Spectrums[ASpectProjectInstance.Spectrums.Count - 2].RealSpectrum);
                }
                else
                {
                    vspec.RealSpectrum = Calculation.Create_R_NS(ASpectProjectInstance.Spectrums[ASpectProjectInstance.Spectrums.Count - 1].RealSpectrum);
                }
                ASpectProjectInstance.Spectrums.Add(vspec);

                vspec = new Spectrum();
                vspec.VirtualSpectrum = new ushort[Spectrum.CCDPixels];
                for (int i = 0; i < Spectrum.CCDPixels; i++)
                {
                    vspec.VirtualSpectrum[i] = 0;
                }

                vspec.pen = new Pen(Color.FromArgb(64, Color.OrangeRed));
                vspec.pen.Width = 1.0f;
                vspec.SpectrumVisibility = true;
                vspec.Type = SpectrumType.Standart;
                vspec.DateCreated = DateTime.Now;
                vspec.SpectrumName = "Film n";
                vspec.CreateCalibratedSpectrum(ASpectAppSettingsInstance.CalibrationLinesList);

                // After Substrate n was added, Count - 1 is Substrate n, Count - 2 is Minimums and
                // Count - 3 is Maximums: transmission pairs Minimums with Substrate n, and
                // reflection pairs Maximums with Substrate n.
                if (GlobVar.FilmMeasurementTransmit)
                {
                    vspec.RealSpectrum = Calculation.Create_T_N(ASpectProjectInstance.Spectrums[ASpectProjectInstance.Spectrums.Count - 2].RealSpectrum, ASpectProjectInstance.Spectrums[ASpectProjectInstance.Spectrums.Count - 1].RealSpectrum);
                }
                else
                {
                    vspec.RealSpectrum = Calculation.Create_R_N(ASpectProjectInstance.Spectrums[ASpectProjectInstance.Spectrums.Count - 3].RealSpectrum, ASpectProjectInstance.Spectrums[ASpectProjectInstance.Spectrums.Count - 1].RealSpectrum);
                }
                ASpectProjectInstance.Spectrums.Add(vspec);

                this.SpectrumsViewerUnit.GenerateSpectrumsViewerEvent(SpectrumEventType.OnSpectrumCapture);

                this.ASpectAppStateInstance = ASpectAppState.ProjectContainsAtLeastOneSpectrum;
                this.UpdateASpectGUI();

                // Marks the film data in SpectrumsViewerUnit.TF as measured.
                SpectrumsViewerUnit.TF.measured = true;

                // These flags enable the "from real measurement" menu items and switch both
                // measurement n sources to the curves just built.
                GlobVar.FilmNCalcReady = true;
                GlobVar.FilmMeasurementNSource = 3;
                GlobVar.SubstrateMeasurementNSource = 3;
            }
        }

        private void tsbExport_Click(object sender, EventArgs e)
        {
            Export(sender, e);
        }

        private void exportToolStripMenuItem2_Click(object sender, EventArgs e)
        {
            ExportPix(sender, e);
        }

        private void exportToolStripMenuItem_Click_1(object sender, EventArgs e)
        {
            Export(sender, e);
        }

        /// <summary>
        /// Cancelling the temperature dialog leaves the state and the saved flag as they were.
        /// </summary>
        private void createBlackBodySpectrumToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!this.GenerateBlackBodySpectrum())
                return;
            this.ASpectAppStateInstance = ASpectAppState.ProjectContainsAtLeastOneSpectrum;
            IsProjectSaved = false;
        }

        /// <summary>
        /// Asks for a temperature and a scale percentage, computes a black-body curve on the 180 to
        /// 1080 nm pixel grid, normalises its peak and adds it as a selected spectrum. Returns
        /// false only when the dialog is cancelled.
        /// </summary>
        private bool GenerateBlackBodySpectrum()
        {
            Spectrum bb_spectrum = new Spectrum();
            double Lamba_min, Lamba_max, Lamba_current, maxBB_Intensity;
            double[] BB_Intensity = new double[Spectrum.CCDPixels];
            Lamba_min = 180d;
            Lamba_max = 1080d;

            // The dialog is pre-filled with the last accepted values, which are stored back on the
            // form only when OK is pressed.
            SetBBTemperatureDlgInstance.tbTempr.Text = BBTempr.ToString();
            SetBBTemperatureDlgInstance.tbScale.Text = BBscale.ToString();

            if (SetBBTemperatureDlgInstance.ShowDialog() == DialogResult.OK)
            {
                this.BBTempr = SetBBTemperatureDlgInstance.BBT;
                this.BBscale = SetBBTemperatureDlgInstance.BBTScale;
            }
            else
                return false;

            bb_spectrum.VirtualSpectrum = new ushort[Spectrum.CCDPixels];
            for (int i = 0; i < bb_spectrum.VirtualSpectrum.Length; i++)
            {
                // Wavelength is converted to microns for the formula: the first pixel is 180 /
                // 1000 = 0.18.
                Lamba_current = ((Lamba_max - Lamba_min) / Spectrum.CCDPixels * i + Lamba_min) / 1000; // microns
                // Intensity has the form A / (λ^5 · (e^(B / (λ·T)) − 1)) with λ in microns and T
                // as BBTempr; only its shape matters, because the next steps rescale it.
                BB_Intensity[i] =
                3742 / (Math.Pow(Lamba_current, 5) * (Math.Exp(14390 / (Lamba_current * BBTempr)) - 1));
            }

            // The peak is found so that the curve can be normalised whatever the absolute
            // magnitude.
            maxBB_Intensity = 0;
            for (int i = 0; i < bb_spectrum.VirtualSpectrum.Length; i++)
            {
                if (BB_Intensity[i] > maxBB_Intensity)
                    maxBB_Intensity = BB_Intensity[i];
            }

            // The factor maps the peak to BBscale percent of full scale: scale 50 puts the peak at
            // 32767.5, stored as 32767.
            maxBB_Intensity = 65535 * BBscale / 100d / maxBB_Intensity;
            for (int i = 0; i < bb_spectrum.VirtualSpectrum.Length; i++)
            {
                // Unlike drawBlackBodySpectrum, this cast has no clamp, so the scaled value is
                // stored as the cast gives it.
                bb_spectrum.VirtualSpectrum[i] = (ushort)(BB_Intensity[i] * maxBB_Intensity);
            }

            bb_spectrum.pen = new Pen(Color.FromArgb(64, Color.Red));
            bb_spectrum.pen.Width = 3.0f;
            bb_spectrum.SpectrumVisibility = true;
            bb_spectrum.Type = SpectrumType.Standart;
            bb_spectrum.DateCreated = DateTime.Now;
            bb_spectrum.SpectrumName = "BlackBody " + BBTempr.ToString() + "K";

            bb_spectrum.CreateCalibratedSpectrum(ASpectAppSettingsInstance.CalibrationLinesList);

            ASpectProjectInstance.Spectrums.Add(bb_spectrum);
            // The new curve is selected, but other spectra keep their Selected flags.
            ASpectProjectInstance.Spectrums[ASpectProjectInstance.Spectrums.Count - 1].Selected = true;
            this.SpectrumsViewerUnit.GenerateSpectrumsViewerEvent(SpectrumEventType.OnSpectrumCapture);
            this.ASpectAppStateInstance = ASpectAppState.ProjectContainsAtLeastOneSpectrum;
            this.UpdateASpectGUI();
            return true;
        }

        /// <summary>
        /// Non-interactive black-body curve for a given temperature and scale percentage, computed
        /// through Calculation.BBintensity with wavelength in nm; it is added unselected and the
        /// method returns 0.
        /// </summary>
        public int drawBlackBodySpectrum(float T, float scale)
        {
            Spectrum bb_spectrum = new Spectrum();
            double Lamba_min, Lamba_max, Lamba_current, maxBB_Intensity;
            double[] BB_Intensity = new double[Spectrum.CCDPixels];
            Lamba_min = 180d;
            Lamba_max = 1080d;

            bb_spectrum.VirtualSpectrum = new ushort[Spectrum.CCDPixels];
            for (int i = 0; i < bb_spectrum.VirtualSpectrum.Length; i++)
            {
                // Same pixel grid as the interactive version, but wavelength stays in nanometres
                // for BBintensity.
                Lamba_current = (Lamba_max - Lamba_min) / Spectrum.CCDPixels * i + Lamba_min; // nm
                BB_Intensity[i] = Calculation.BBintensity((float)Lamba_current, T);
            }

            maxBB_Intensity = 0;
            for (int i = 0; i < bb_spectrum.VirtualSpectrum.Length; i++)
            {
                if (BB_Intensity[i] > maxBB_Intensity)
                    maxBB_Intensity = BB_Intensity[i];
            }

            maxBB_Intensity = 65535 * scale / 100d / maxBB_Intensity;
            for (int i = 0; i < bb_spectrum.VirtualSpectrum.Length; i++)
            {
                // Each value is clamped into 0..65535 before the cast, so a scale above 100
                // saturates at full scale instead of wrapping.
                double val = BB_Intensity[i] * maxBB_Intensity;
                if (val > 65535d)
                    val = 65535d;
                if (val < 0d)
                    val = 0d;

                bb_spectrum.VirtualSpectrum[i] = (ushort)val;
            }

            bb_spectrum.pen = new Pen(Color.FromArgb(64, Color.Red));
            bb_spectrum.pen.Width = 3.0f;
            bb_spectrum.SpectrumVisibility = true;
            bb_spectrum.Type = SpectrumType.Standart;
            bb_spectrum.DateCreated = DateTime.Now;
            bb_spectrum.SpectrumName = "BlackBody " + T.ToString() + "K";

            bb_spectrum.CreateCalibratedSpectrum(ASpectAppSettingsInstance.CalibrationLinesList);

            ASpectProjectInstance.Spectrums.Add(bb_spectrum);
            // Left unselected so that adding it does not change which spectrum later handlers
            // treat as the selection.
            ASpectProjectInstance.Spectrums[ASpectProjectInstance.Spectrums.Count - 1].Selected = false;

            this.SpectrumsViewerUnit.GenerateSpectrumsViewerEvent(SpectrumEventType.OnSpectrumCapture);

            this.ASpectAppStateInstance = ASpectAppState.ProjectContainsAtLeastOneSpectrum;
            this.UpdateASpectGUI();

            return 0;
        }

        /// <summary>
        /// Returns the single selected spectrum, or null after telling the user why. With more than
        /// one selected, it also clears every selection so the user can pick again.
        /// </summary>
        Spectrum GetSelectedSpectrumInteractive()
        {
            int spectrums_selected = 0;
            int current_spectrum_index = 0;

            for (int i = ASpectProjectInstance.Spectrums.Count - 1; i >= 0; i--)
            {
                if (ASpectProjectInstance.Spectrums[i].Selected == true)
                {
                    spectrums_selected++;
                    current_spectrum_index = i;
                }
            }

            // With exactly one match, current_spectrum_index points to it; with several, it holds
            // the lowest selected index but is not used.
            if (spectrums_selected == 1)
            {
                return ASpectProjectInstance.Spectrums[current_spectrum_index];
            }
            else
            {
                if (spectrums_selected > 1)
                {
                    for (int i = ASpectProjectInstance.Spectrums.Count - 1; i >= 0; i--)
                    {
                        ASpectProjectInstance.Spectrums[i].Selected = false;
                    }

                    MessageBox.Show("Выбранно больше одного спектра. Пожалуйста, выберете один.");
                    return null;
                }
                else
                {
                    MessageBox.Show("Не выбран спектр.");
                    return null;
                }
            }
        }

        /// <summary>
        /// Adds float data as a new visible, unselected spectrum; the data goes into RealSpectrum
        /// while the VirtualSpectrum array stays zero-filled.
        /// </summary>
        void drawSpectrum(float[] dataY, string name, Color col)
        {
            Spectrum spectrum = new Spectrum();

            spectrum.VirtualSpectrum = new ushort[Spectrum.CCDPixels];
            spectrum.pen = new Pen(col);
            spectrum.pen.Width = 1.0f;
            spectrum.SpectrumVisibility = true;
            spectrum.Type = SpectrumType.Standart;
            spectrum.DateCreated = DateTime.Now;
            spectrum.SpectrumName = name;
            spectrum.CreateCalibratedSpectrum(ASpectAppSettingsInstance.CalibrationLinesList);
            spectrum.RealSpectrum = dataY;

            ASpectProjectInstance.Spectrums.Add(spectrum);

            SpectrumsViewerUnit.GenerateSpectrumsViewerEvent(SpectrumEventType.OnSpectrumCapture);
            ASpectAppStateInstance = ASpectAppState.ProjectContainsAtLeastOneSpectrum;
            UpdateASpectGUI();
        }

        /// <summary>
        /// Converts the spectrum to Y and X arrays, then replaces Y with the MinRadiation result; X
        /// stays as converted. Callers treat a null dataY as failure.
        /// </summary>
        public void ExtractRadSpectrumHelper(int Detector, Spectrum s, int Dstep, int interp, out float[] dataY, out float[] dataX)
        {
            Calculation.spectrumToData(out dataY, out dataX, s);

            dataY = Calculation.MinRadiation(dataY, Detector, Dstep, interp);
        }

        /// <summary>
        /// Runs radiation extraction on the single selected spectrum using the options dialog:
        /// detector 1 or 2 with its own step value, or detector 0 when neither is chosen. Both
        /// outputs are null when no single spectrum is selected.
        /// </summary>
        void ExtractRadSpectrum(out float[] dataY, out float[] dataX)
        {
            Spectrum s = GetSelectedSpectrumInteractive();
            if (s == null)
            {
                dataY = null;
                dataX = null;
                return;
            }

            int Detector = 0;
            int Dstep = 0;
            int interp = 0;

            // Interpolation defaults to 0 (linear) and becomes 1 only when the spline option is
            // checked.
            if (RMOptionsDlgInstance.extract_radio_linear.Checked) interp = 0;
            if (RMOptionsDlgInstance.extract_radio_spline.Checked) interp = 1;

            // Detector 1 gets a second chance: if it yields null, the user is offered a retry with
            // detector 2 and its step value.
            if (RMOptionsDlgInstance.extract_radio_1.Checked)
            {
                Detector = 1;
                Dstep = (int)RMOptionsDlgInstance.extract_numeric_1.Value;

                ExtractRadSpectrumHelper(Detector, s, Dstep, interp, out dataY, out dataX);

                if (dataY == null)
                {
                    if (MessageBox.Show("Выделить спектр первым алгоритмом не получилось. Пробуем вторым?", "Внимание", MessageBoxButtons.OKCancel) == DialogResult.OK)
                    {
                        Detector = 2;
                        Dstep = (int)RMOptionsDlgInstance.extract_numeric_2.Value;

                        ExtractRadSpectrumHelper(Detector, s, Dstep, interp, out dataY, out dataX);
                    }
                    else
                    {
                        // Cancelling the retry returns with dataY still null and skips the general
                        // failure message below.
                        return;
                    }
                }
            }
            else if (RMOptionsDlgInstance.extract_radio_2.Checked)
            {
                Detector = 2;
                Dstep = (int)RMOptionsDlgInstance.extract_numeric_2.Value;
                ExtractRadSpectrumHelper(Detector, s, Dstep, interp, out dataY, out dataX);
            }
            else
            {
                // Detector 0 is passed with step 0.
                Detector = 0;
                ExtractRadSpectrumHelper(Detector, s, Dstep, interp, out dataY, out dataX);
            }

            // A single message lists what to try when every attempt has failed.
            if (dataY == null)
            {
                MessageBox.Show("Выделить спектр не получилось. Попробуйте:\n-проверить, что выбран правильный спектр\n-изменить настройки выделения спектра");
            }
        }
        /// <summary>
        /// Plots the extracted curve under the name "Minimums", the same name and colour the
        /// calculate handler uses for its minimum curve.
        /// </summary>
        private void ExtractRadiationSpectrum_Click(object sender, EventArgs e)
        {
            float[] dataY, dataX;

            ExtractRadSpectrum(out dataY, out dataX);

            if (dataY != null)
            {
                drawSpectrum(dataY, "Minimums", Color.FromArgb(64, Color.Olive));
            }
        }
        #endregion ASPECT_APP_SPECTRUMS_VIEWER
    }
}
