/*
 * Handles replies from the device and the menu and toolbar commands of the main window, keeping
 * the open project, its spectrum list and the status bar in step with the instrument. Commands
 * send a request through DeviceManager and call AnimationStackPush; DeviceManagerOnDeviceReceive
 * later gets the reply, usually calls AnimationStackPop, and updates labels, dialogs, the EEPROM
 * cache or ASpectProjectInstance.Spectrums. Continuous capture is a loop: each spectrum reply asks
 * for the next one while tsbContinuousMode is checked, with ContinuousModeFirst and
 * ContinuousModeClose deciding whether a reply adds or overwrites a list entry. Project commands
 * share one unsaved-changes prompt and rebind SpectrumsViewerUnit.AP and
 * ASpectAppSettingsInstance.AP whenever ASpectProjectInstance is replaced.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace SOLMERIO
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Dispatches first on ErrorCode and then, for successful replies, on the command the
        /// device echoes back. After the switch, the application state changes to
        /// ProjectContainsAtLeastOneSpectrum as soon as the list holds any spectrum, for example
        /// after the first capture into an empty project. UpdateASpectGUI runs only on that change,
        /// not on every reply.
        /// </summary>
        private void DeviceManagerOnDeviceReceive(object sender, OnDeviceReceiveEventArgs odrea)
        {
            switch (odrea.ErrorCode )
            {
                case CommErrors.NoError:
                   
                    switch (odrea.RxMessage.Command)
                    {
                        
                        // These acknowledgements change nothing in the UI and call no
                        // AnimationStackPop, so they leave the push/pop count as it was.
                        case DeviceCommands.ISM_COM_SET_MODBUS_SENSITIVITY:
                            break;
                        case DeviceCommands.ISM_COM_SET_HOST_SENSITIVITY:
                            break;
                        case DeviceCommands.ISM_COM_SET_AVERAGING:
                            break;
                        case DeviceCommands.ISM_COM_SET_STORING:
                            break;
                        case DeviceCommands.ISM_COM_REQ_INIT_AREA:
                            break;
                        case DeviceCommands.ISM_COM_REQ_INIT_CHANNEL:
                            break;
                        case DeviceCommands.ISM_COM_SET_CROSSBAR_SWITCH:                        
                            break;
                        case DeviceCommands.ISM_COM_GET_TEMPERATURE:
                            
                            // Pops once for the request pushed by tsmiGetTemperature_Click or
                            // tsmiSetTemperature_Click.
                            AnimationStackPop();
                            // A reply with Addr 2 updates the status bar reading. Any other
                            // address fills the value box of the set-temperature dialog, which
                            // tsmiSetTemperature_Click shows right after asking for the desired
                            // temperature.
                            if (odrea.RxMessage.Addr == 2)
                            {
                                tsslTemperatureValue.Text = odrea.DeviceParametersList.Temperature.ToString();
                            }
                            else
                            {
                                SetTemperatureDlgInstance.tbValue.Text = odrea.DeviceParametersList.Temperature.ToString();
                            }
                            break;
                        
                        case DeviceCommands.ISM_COM_SET_TEMPERATURE:
                            // The set reply only closes the pending request; the displayed
                            // temperature is not refreshed here.
                            AnimationStackPop();
                                            
                             break;

                        case DeviceCommands.ISM_COM_GET_SENSITIVITY:
                        case DeviceCommands.ISM_COM_GET_PROPERTIES_PARAMETERS:
                            AnimationStackPop();
                            // The raw value is divided by 1000 for display, so a reading of 25000
                            // shows as "25 ms". Once this label no longer reads "-",
                            // GetSingleSpectrum stops refusing to capture.
                            tsslSensetivityValue.Text = string.Format("{0} ms", odrea.DeviceParametersList.Sensetivity/1000.0f);
                            // The dialog is kept at the device's last value, and spectrum replies
                            // later read their Sensitivity from its Value.
                            SetSensetivityDlgInstance.SetSensetivityValue(odrea.DeviceParametersList.Sensetivity);
                             break;
                        
                        case DeviceCommands.ISM_COM_SET_SENSETIVITY:
                        case DeviceCommands.ISM_COM_SET_PROPERTIES_PARAMETERS:
                            // Set replies are handled the same way as get replies, so the label
                            // always shows the value the device reports back rather than the one
                            // typed in.
                            AnimationStackPop();
                            tsslSensetivityValue.Text = string.Format("{0} ms", odrea.DeviceParametersList.Sensetivity/1000.0f);
                            SetSensetivityDlgInstance.SetSensetivityValue(odrea.DeviceParametersList.Sensetivity);
                                     break;

                        case DeviceCommands.ISM_COM_SET_MODBUS_REG:
                            AnimationStackPop();
                            // Halves the address to index EEPROMDataMemory, so address 0x0010
                            // lands in slot 8 of the local cache.
                            EEPROMDataMemory[odrea.DeviceParametersList.EEPROMAddr / 2] = odrea.DeviceParametersList.EEPROMData;
                                          break;
                        
                        case DeviceCommands.ISM_COM_GET_MODBUS_REG:
                            AnimationStackPop();                            
                            // Stores the word before the checks below, so CreateCalibrationFactors
                            // already sees the word at 0x007E in the cache.
                            EEPROMDataMemory[odrea.DeviceParametersList.EEPROMAddr / 2] = odrea.DeviceParametersList.EEPROMData;
                            // The arrival of the word at 0x007E triggers CreateCalibrationFactors;
                            // words at other addresses are only cached.
                            if (odrea.DeviceParametersList.EEPROMAddr == 0x007E)
                            {
                                CreateCalibrationFactors();
                            }
                            // Only the exact value 1 at 0x00F2 calls SetReverse; any other value
                            // at that address leaves the device manager untouched here.
                            if ((odrea.DeviceParametersList.EEPROMAddr == 0x00F2) && (odrea.DeviceParametersList.EEPROMData == 0x0001))
                            {
                                DeviceManager.SetReverse();
                            }
                            break;
                        
                        case DeviceCommands.ISM_COM_GET_STATUS_PARAMETER:
                            AnimationStackPop();
                            
                            // Only the hardware and firmware revisions are handled; other status
                            // IDs are consumed with no effect beyond the pop above.
                            switch ((StatusID)odrea.DeviceParametersList.StatusAddr)
                            {
                                case StatusID.ISM_COM_STATUS_HW_REV:
                                    HWRev = odrea.DeviceParametersList.StatusData;
                                    // The hardware revision reply chains a sensitivity request and
                                    // pushes for it, so the sensitivity reply handled above
                                    // follows on its own.
                                    DeviceManager.GetSensetivity();
                                    AnimationStackPush();
                                    break;
                                case StatusID.ISM_COM_STATUS_FW_VER:
                                    // HWRev and FWRev are later copied into any new project by
                                    // tsmiCreateNewProject_Click.
                                    FWRev = odrea.DeviceParametersList.StatusData;
                                    break;                                 
                            }
                            break;
                       
                        case DeviceCommands.ISM_COM_GET_STATUS_SPECTRUM:
                            AnimationStackPop();
                            // Every existing spectrum is deselected so that the new capture is the
                            // only selected one.
                            foreach (Spectrum s in ASpectProjectInstance.Spectrums)
                                s.Selected = false;
                            // The name uses the count before the spectrum is placed, so with three
                            // spectra already listed it is "Spectrum 3". Sensitivity comes from
                            // the sensitivity dialog's current Value.
                            var sp = new Spectrum(){Selected = true,
                                VirtualSpectrum = odrea.RxBuffer,
                                pen = new Pen(Color.Empty),
                                SpectrumVisibility = true,
                                Type = SpectrumType.Standart,
                                DateCreated = DateTime.Now,
                                Sensitivity = (int)SetSensetivityDlgInstance.Value,
                                CCDTemperature = float.Parse(tsslTemperatureValue.ToString()),
                                SpectrumName = "Spectrum " + ASpectProjectInstance.Spectrums.Count};
                            // Trimming and the settings-based update both run before placement, so
                            // added and replacing spectra are processed alike.
                            sp.CutEdge();
                            ASpectAppSettingsInstance.UpdateSpectrum(sp);
                           
                            // The capture mode chosen in the settings decides whether the new
                            // spectrum is appended or overwrites an existing entry.
                            switch (ASpectAppSettingsInstance.Config.SpectrumCaptureMode)
                            {
                                    case SpectrumCaptureMode.AddSpectrum:
                                            // In continuous mode the first reply after starting
                                            // appends a spectrum; later replies overwrite the last
                                            // entry, keeping one curve that refreshes with each
                                            // reply.
                                            if (tsbContinuousMode.Checked)
                                            {
                                                if (ContinuousModeFirst == true)
                                                {
                                                    // The colour index wraps around the palette: with 10
                                                    // spectra and a palette of 8, colour 2 is used.
                                                    sp.pen.Color = SpectrumsViewerUnit.SpectrumColor
                                                    [ASpectProjectInstance.Spectrums.Count % SpectrumsViewerUnit.SpectrumColor.Length];
                                                    ASpectProjectInstance.Spectrums.Add(sp);
                                                    ContinuousModeFirst = false;
                                                }
                                                else
                                                {
                                                    // The fresh pen is disposed and the last entry's pen
                                                    // and name are reused, so an overwritten curve keeps
                                                    // its colour and label.
                                                    sp.pen.Dispose();
                                                    sp.pen = ASpectProjectInstance.Spectrums[ASpectProjectInstance.Spectrums.Count - 1].pen;
                                                    sp.SpectrumName = ASpectProjectInstance.Spectrums[ASpectProjectInstance.Spectrums.Count - 1].SpectrumName;
                                                    ASpectProjectInstance.Spectrums[ASpectProjectInstance.Spectrums.Count - 1] = sp;
                                                }
                                            }
                                            else
                                            {
                                                // When continuous mode has just been switched off,
                                                // ContinuousModeClose is still false, so the reply
                                                // that was already requested overwrites the last
                                                // entry and then sets the flag. After that, single
                                                // captures append again.
                                                if (ContinuousModeClose)
                                                {
                                                    sp.pen.Color = SpectrumsViewerUnit.SpectrumColor
                                                    [ASpectProjectInstance.Spectrums.Count % SpectrumsViewerUnit.SpectrumColor.Length];
                                                    ASpectProjectInstance.Spectrums.Add(sp);
                                                }
                                                else
                                                {
                                                    sp.pen.Dispose();
                                                    sp.pen = ASpectProjectInstance.Spectrums[ASpectProjectInstance.Spectrums.Count - 1].pen;
                                                    sp.SpectrumName = ASpectProjectInstance.Spectrums[ASpectProjectInstance.Spectrums.Count - 1].SpectrumName;
                                                    ASpectProjectInstance.Spectrums[ASpectProjectInstance.Spectrums.Count - 1] = sp;
                                                    ContinuousModeClose = true;
                                                }
                                            }
                                     break;

                                case SpectrumCaptureMode.ReplaceLastSpectrum:
                                    // Searches backwards for the newest spectrum that is neither
                                    // Dark nor OnlyRead. A value of -1 means none exists, and the
                                    // capture is appended instead.
                                    int replaceIndex = -1;
                                    for (int i = ASpectProjectInstance.Spectrums.Count-1; i >= 0; i--)
                                    {
                                        if (ASpectProjectInstance.Spectrums[i].Type != SpectrumType.Dark && ASpectProjectInstance.Spectrums[i].Type != SpectrumType.OnlyRead)
                                        {
                                            replaceIndex = i;
                                            break;
                                        }
                                    }
                                    if (replaceIndex == -1)
                                    {
                                        sp.pen.Color = SpectrumsViewerUnit.SpectrumColor
                                    [ASpectProjectInstance.Spectrums.Count % SpectrumsViewerUnit.SpectrumColor.Length];
                                        ASpectProjectInstance.Spectrums.Add(sp);
                                    }
                                    else
                                    {
                                        // Replacement keeps the old pen and name, so the replaced
                                        // curve stays the same colour and label.
                                        sp.pen.Dispose();
                                        sp.pen = ASpectProjectInstance.Spectrums[replaceIndex].pen;
                                        sp.SpectrumName = ASpectProjectInstance.Spectrums[replaceIndex].SpectrumName;
                                        ASpectProjectInstance.Spectrums[replaceIndex] = sp;

                                        // With MultiWithAverage set, the newest OnlyRead spectrum,
                                        // searched from the end, whose maximum is below the new
                                        // spectrum's maximum receives a CopyLimited copy of it.
                                        if (MultiWithAverage)
                                        {
                                            float maxs = 0;
                                            maxs = ASpectProjectInstance.Spectrums[replaceIndex].GetSpectrumMaxValue();
                                            for (int i = ASpectProjectInstance.Spectrums.Count - 1; i >= 0; i--)
                                            {
                                                if (ASpectProjectInstance.Spectrums[i].Type == SpectrumType.OnlyRead && ASpectProjectInstance.Spectrums[i].GetSpectrumMaxValue() < maxs)
                                                {
                                                    ASpectProjectInstance.Spectrums[i].CopyLimited(ASpectProjectInstance.Spectrums[replaceIndex]);
                                                    // Setting i to 0 makes the loop stop after this
                                                    // pass, so at most one OnlyRead spectrum is updated
                                                    // per capture.
                                                    i = 0;
                                                }
                                            }
                                        }

                                        // Normalisation applies only to a replaced spectrum, and
                                        // only when MultiWithThreshold is off; appended spectra
                                        // are left as captured.
                                        if (SpectNormalization && !MultiWithThreshold)
                                        {
                                            ASpectProjectInstance.Spectrums[replaceIndex].NormalizeSpectrum();
                                        }
                                    }
                                    break;
                            }
                            // Raised after the list has changed, so viewers see the spectrum just
                            // placed.
                            SpectrumsViewerUnit.GenerateSpectrumsViewerEvent(SpectrumEventType.OnSpectrumCapture);
                              //this is continuous mode
                            if (tsbContinuousMode.Checked)
                            {
                                    // Continuous mode asks for the next spectrum straight away,
                                    // and its reply comes back to this case. The loop runs until
                                    // tsbContinuousMode is unchecked by the user or by a timeout.
                                    DeviceManager.GetSpectrum(ASpectAppSettingsInstance.Config.Averaging.IsEnabled,
                                                              ASpectAppSettingsInstance.Config.Averaging.
                                                                  AverageCount);
                                    AnimationStackPush();
                            }
                            else
                            {
                                // Outside continuous mode the colour meter opens after each
                                // capture if either colour-meter setting asks for it.
                                if (ASpectAppSettingsInstance.Config.ColorMeterUnitConfig.VisibilityAfterSpectrumAcquired ||
                                ASpectAppSettingsInstance.Config.ColorMeterUnitConfig.IsMinimalisticView)
                            {
                                this.SpectrumsViewerUnit.ShowColorMeter();
                            }
                            }

                            
                            
                            // Every spectrum capture marks the project as unsaved.
                            IsProjectSaved = false;
                            // The loop runs from the end of the list to the start, so each index
                            // ends up on the lowest position of its statistic type. A type with no
                            // spectrum leaves its index at 0, which points to the first list
                            // entry.
                            if (ASpectAppSettingsInstance.Config.Statistic)
                            {
                                int min = 0;
                                int max = 0;
                                int aver = 0;
                                int averFull = 0;
                                int sDevMax = 0;
                                int sDevMin = 0;
                                for (int i = ASpectProjectInstance.Spectrums.Count - 1; i >= 0; i--)
                                {
                                    if (ASpectProjectInstance.Spectrums[i].Type == SpectrumType.StatAver)
                                    {
                                        aver = i;
                                    }
                                    if (ASpectProjectInstance.Spectrums[i].Type == SpectrumType.StatAverFull)
                                    {
                                        averFull = i;
                                    }
                                    if (ASpectProjectInstance.Spectrums[i].Type == SpectrumType.StatMin)
                                    {
                                        min = i;
                                    }
                                    if (ASpectProjectInstance.Spectrums[i].Type == SpectrumType.StatMax)
                                    {
                                        max = i;
                                    }
                                    if (ASpectProjectInstance.Spectrums[i].Type == SpectrumType.StatSDevMin)
                                    {
                                        sDevMin = i;
                                    }
                                    if (ASpectProjectInstance.Spectrums[i].Type == SpectrumType.StatSDevMax)
                                    {
                                        sDevMax = i;
                                    }
                                }
                                // The last list entry is passed to the statistics methods as the
                                // new sample. StatNum is passed before it is incremented, so it
                                // counts the samples taken so far.
                                ASpectAppSettingsInstance.GetStatAverage(ASpectProjectInstance.Spectrums[aver], ASpectProjectInstance.Spectrums[averFull], ASpectProjectInstance.Spectrums[ASpectProjectInstance.Spectrums.Count - 1], StatNum);
                                ASpectAppSettingsInstance.GetStatMin(ASpectProjectInstance.Spectrums[min], ASpectProjectInstance.Spectrums[ASpectProjectInstance.Spectrums.Count - 1]);
                                ASpectAppSettingsInstance.GetStatMax(ASpectProjectInstance.Spectrums[max], ASpectProjectInstance.Spectrums[ASpectProjectInstance.Spectrums.Count - 1]);
                                ASpectAppSettingsInstance.GetStatSDevMin(ASpectProjectInstance.Spectrums[sDevMin], ASpectProjectInstance.Spectrums[aver], ASpectProjectInstance.Spectrums[ASpectProjectInstance.Spectrums.Count - 1], StatNum);
                                ASpectAppSettingsInstance.GetStatSDevMax(ASpectProjectInstance.Spectrums[sDevMin], ASpectProjectInstance.Spectrums[sDevMax], StatNum);
                                StatNum++;
                            }
                                                      
                            break;

                        case DeviceCommands.ISM_COM_GET_STATUS_DARKSPECTRUM:
                            // Dark spectra are not selected and do not change other spectra's
                            // selection.
                            AnimationStackPop();
                            var spDark = new Spectrum()
                            {                                
                                VirtualSpectrum = odrea.RxBuffer,
                                pen = new Pen(Brushes.Black), //Dark spectrum has black color
                                SpectrumVisibility = false, //and is not visible by default
                                Type = SpectrumType.Dark,
                                DateCreated = DateTime.Now,
                                Sensitivity = (int)SetSensetivityDlgInstance.Value,
                                CCDTemperature = float.Parse(tsslTemperatureValue.ToString()),
                                SpectrumName = "Dark",
                            };
                            // Dark spectra get the same trimming and settings update as ordinary
                            // captures, so the two stay comparable point for point.
                            spDark.CutEdge();
                              
                            ASpectAppSettingsInstance.UpdateSpectrum(spDark);                               
                            
                            int DarkFound = -1;
                            // The forward scan keeps the last Dark index it finds. The new dark
                            // spectrum overwrites that entry, or is appended when none exists.
                            for (int i = 0; i < ASpectProjectInstance.Spectrums.Count; i++)
                            {
                                if (ASpectProjectInstance.Spectrums[i].Type == SpectrumType.Dark)
                                {
                                    DarkFound = i;
                                }
                            }

                            if (DarkFound == -1)
                            {
                                ASpectProjectInstance.Spectrums.Add(spDark);
                            }
                            else
                            {
                                ASpectProjectInstance.Spectrums[DarkFound] = spDark;
                            }                            
                            SpectrumsViewerUnit.GenerateSpectrumsViewerEvent(SpectrumEventType.OnSpectrumCapture);
                            
                            break;                                              
                    }
                   
                    break;             
                case CommErrors.TimeOut :
                    // Pops for the request that failed to answer.
                    AnimationStackPop();
                    // Unchecking continuous mode stops the spectrum case from sending another
                    // request, which ends the capture loop.
                    tsbContinuousMode.Checked = false;
                    MessageBox.Show(strTimeout, strError, MessageBoxButtons.OK,
                              MessageBoxIcon.Error);
                    break;
                // CRC and connection errors pop and report, but leave continuous mode as it is.
                case CommErrors.InvalidCRC:
                    AnimationStackPop();
                    MessageBox.Show(strInvalidCRC, strError, MessageBoxButtons.OK,
                               MessageBoxIcon.Error);
                    break;
                case CommErrors.ConnectionFailed :
                    AnimationStackPop();
                      MessageBox.Show(strConnFailed, strError, MessageBoxButtons.OK,
                                 MessageBoxIcon.Error);
                      break;

                case CommErrors.UnKnown :
                    AnimationStackPop();
                       MessageBox.Show(strUnknownErr, strError, MessageBoxButtons.OK,
                                 MessageBoxIcon.Error);
                    break;
                // A missing port is ignored silently, with no pop and no message.
                case CommErrors.NoCommPorts :
                    break;

            }
            
            // Runs after every reply, error replies included.
            if ((ASpectProjectInstance.Spectrums.Count != 0) &&(ASpectAppStateInstance != ASpectAppState.ProjectContainsAtLeastOneSpectrum))
            {
                ASpectAppStateInstance = ASpectAppState.ProjectContainsAtLeastOneSpectrum;
                UpdateASpectGUI();
            }
        }

        /// <summary>
        /// Reacts to events raised by the spectrum viewer: calibration, zoom and property changes.
        /// </summary>
        private void SpectrumsViewerUnit_OnSpectrumsViewerEvent(SpectrumViewerEventArgs ugdea)
        {
            switch (ugdea.UpdateMode)
            {
                case SpectrumEventType.OnCalibrationAccept:
                    // The accepted calibration lines are stored in the settings first, because
                    // WriteCalibrationToEEPROM runs right after.
                    ASpectAppSettingsInstance.CalibrationLinesList = ugdea.CalibrationPanelConfig.CalibrationLineList;                    
                    WriteCalibrationToEEPROM();                    
                    break;
                case SpectrumEventType.OnZoomWindowHide:
                    SpectrumsViewerUnit.SetMeasurementMode(MouseCursorFunction.Hand);
                    tsbZoom.Checked = false;
                    // Closing the zoom window returns the cursor to hand mode, unchecks the zoom
                    // button and then runs the hand button handler, so the toolbar matches the
                    // viewer.
                    tsbHand_Click(tsbHand, new EventArgs());  
                    break;
                case SpectrumEventType.OnSpectrumPropertiesChanged:
                    IsProjectSaved = false;
                    break;
            }            
        }

        /// <summary>
        /// Any change made through the spectrum calculator marks the project as unsaved.
        /// </summary>
        private void SC_OnSpectrumsCalculatorEvent(object sender, SpectrumsCalculatorEventArgs e)
        {
            this.IsProjectSaved = false;
        }




        private void CM_OnColorMeterEvent(object sender, OnColorMeterEventArgs ocmea)
        {
            switch (ocmea.ColorMeterEventType)
            {
                case ColorMeterEventType.ZoneMarkUpFileSelected:
                    // Choosing a zone markup file updates the colour-meter settings, which are
                    // written to the settings file at once rather than waiting for the settings
                    // dialog.
                    ASpectAppSettingsInstance.Config.ColorMeterUnitConfig.ZoneMarkUpFile = ocmea.MarkUpFile;
                    var p = new Parser();
                    p.SaveAppSettingsFile(ASpectAppSettingsInstance);
                    break;
            }
        }
        
        
        /// <summary>
        /// Offers to save an unsaved project first. Yes saves and aborts if saving fails, No
        /// discards the changes, and Cancel aborts.
        /// </summary>
        private void tsmiCreateNewProject_Click(object sender, EventArgs e)
        {
            if (!IsProjectSaved)
            {
                var result = MessageBox.Show(strSaveProject, strWarning, MessageBoxButtons.YesNoCancel,
                    MessageBoxIcon.Warning);

                if (result == DialogResult.Yes)
                {
                    if (!SaveProject())
                        return;
                }
                else if (result == DialogResult.Cancel)
                {
                    return;
                }
            }
            // The new project has an empty Location, which makes tsbSaveProject_Click choose Save
            // As. Version is fixed at 210, and the revisions come from the last status replies.
            ASpectProjectInstance = new ASpectProject();
            ASpectProjectInstance.ProjectName = "ASpectProject";
            ASpectProjectInstance.Location = string.Empty;
            ASpectProjectInstance.Version = 210;
            ASpectProjectInstance.HardwareRevision = HWRev;
            ASpectProjectInstance.FirmWareRevision = FWRev;            
            ASpectAppStateInstance = ASpectAppState.ProjectEmpty;

            //assign current project to UI components
            SpectrumsViewerUnit.AP = ASpectProjectInstance;
            // The viewer and the settings object each hold their own reference to the project, so
            // both must be reassigned whenever ASpectProjectInstance is replaced.
            ASpectAppSettingsInstance.AP  = ASpectProjectInstance;

            //set mark                      
            IsProjectSaved = true;
          
            // The open-project event lets the viewer and its panels reload from the new, empty
            // project.
            SpectrumsViewerUnit.GenerateSpectrumsViewerEvent(SpectrumEventType.OnOpenProjectEvent);
            
            UpdateASpectGUI();
           
        }

        /// <summary>
        /// Uses the same save prompt as creating a new project, then loads the file chosen in the
        /// open dialog.
        /// </summary>
        private void tsmiOpenProject_Click(object sender, EventArgs e)
        {
            if (!IsProjectSaved)
            {
                var result = MessageBox.Show(strSaveProject, strWarning, MessageBoxButtons.YesNoCancel,
                    MessageBoxIcon.Warning);

                if (result == DialogResult.Yes)
                {
                    if (!SaveProject())
                        return;
                }
                else if (result == DialogResult.Cancel)
                {
                    return;
                }
            }

            if (ofdOpenProject.ShowDialog() == DialogResult.OK)
            {
                // LoadProject writes straight into ASpectProjectInstance through the out
                // parameter; if loading fails, CreateEmptyProject sets up a fresh project.
                if (FileParser.LoadProject(ofdOpenProject.FileName, out ASpectProjectInstance))
                {
                    // The state is set to ProjectContainsAtLeastOneSpectrum after any successful
                    // load, even when the file holds no spectra.
                    ASpectAppStateInstance = ASpectAppState.ProjectContainsAtLeastOneSpectrum;

                    //assign current project to UI components
                    SpectrumsViewerUnit.AP = ASpectProjectInstance;
                    ASpectAppSettingsInstance.AP = ASpectProjectInstance;

                    //set mark                      
                    IsProjectSaved = true;
                    //set last spectrum selected
                    if (ASpectAppSettingsInstance.AP.Spectrums.Count > 0)
                        ASpectAppSettingsInstance.AP.Spectrums[ASpectAppSettingsInstance.AP.Spectrums.Count - 1].Selected = true;
                    //generate event indicating opening a new project to refresh the calibration panel
                    SpectrumsViewerUnit.GenerateSpectrumsViewerEvent(SpectrumEventType.OnOpenProjectEvent);
                    //refree UI
                    UpdateASpectGUI();

                    // Only a successful load adds the file to the recent-projects list.
                    ModifyRecentProjectList(ofdOpenProject.FileName);

                }
                else
                {
                    MessageBox.Show(strInvalidPrgFile, strError, MessageBoxButtons.OK,
                               MessageBoxIcon.Error);
                    CreateEmptyProject();
                }

            }
        }

        /// <summary>
        /// IsProjectSaved is set only when SaveProject reports success.
        /// </summary>
        private void tsmiSaveProject_Click(object sender, EventArgs e)
        {
            if (SaveProject())
                IsProjectSaved = true;            
        }

        private void tsmiSaveProjectAs_Click(object sender, EventArgs e)
        {
            // Once the dialog is confirmed, the project is written, the path is added to the
            // recent-projects list and the project is marked saved.
            if (sfdSaveFileDialog.ShowDialog() == DialogResult.OK)
            {
                FileParser.SaveProjectAs(sfdSaveFileDialog.FileName, ASpectProjectInstance);
                ModifyRecentProjectList(sfdSaveFileDialog.FileName);
                IsProjectSaved = true;
            }
        }
        private void tsmiExit_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// The clicked item's text is used as the file path. Nothing is loaded unless that file
        /// exists.
        /// </summary>
        private void tsmiRecentProjectsClick(object sender, EventArgs e)
        {
            var menuItem = sender as ToolStripMenuItem;
                        
            var fi = new FileInfo(menuItem.Text);
            if (fi.Exists)
            {
                if (!IsProjectSaved)
                {
                    var result = MessageBox.Show(strSaveProject, strWarning, MessageBoxButtons.YesNoCancel,
                        MessageBoxIcon.Warning);

                    if (result == DialogResult.Yes)
                    {
                        if (!SaveProject())
                            return;
                    }
                    else if (result == DialogResult.Cancel)
                    {
                        return;
                    }
                }
                // Loads into a local variable, so a failed load leaves the current project in
                // place instead of replacing it with an empty one.
                ASpectProject p;
                if (!FileParser.LoadProject(menuItem.Text, out p))
                {
                    MessageBox.Show(strInvalidPrgFile, strError, MessageBoxButtons.OK,
                                    MessageBoxIcon.Error);
                    return;
                }
                //update the current project                            
                ASpectProjectInstance = p;     

                // The path is recorded before the UI is rebound, so a successfully loaded project
                // always appears in the recent-projects list.
                ModifyRecentProjectList(menuItem.Text);
                
                //assign current project to UI components
                SpectrumsViewerUnit.AP = ASpectProjectInstance;
                ASpectAppSettingsInstance.AP = ASpectProjectInstance;
                //set last spectrum selected
                if (ASpectAppSettingsInstance.AP.Spectrums.Count > 0)
                    ASpectAppSettingsInstance.AP.Spectrums[ASpectAppSettingsInstance.AP.Spectrums.Count - 1].Selected = true;             
                SpectrumsViewerUnit.GenerateSpectrumsViewerEvent(SpectrumEventType.OnOpenProjectEvent);
                ASpectAppStateInstance = ASpectAppState.ProjectContainsAtLeastOneSpectrum;
                UpdateASpectGUI();
                
            }
            else
            {
                MessageBox.Show(strFileNotExist, strError, MessageBoxButtons.OK,
                                MessageBoxIcon.Error);
            }            
        }

        private void deviceSettingsToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        private void toLocalDeviceviaUSBToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Connect(true) serves the local USB item and Connect(false) the remote one. A push
            // happens only when Connect returns true, since only then is a reply to pop expected.
            if (DeviceManager.Connect(true))
            {
                AnimationStackPush();
            }            
        }

        private void toRemoteDeviceviaTCPIPToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (DeviceManager.Connect(false))
            {
                AnimationStackPush();
            } 
        }

        private void tsmiGetTemperature_Click(object sender, EventArgs e)
        {
            DeviceManager.GetRealTemperature();
            AnimationStackPush();
        }

        /// <summary>
        /// Asks for the desired temperature before opening the dialog, so the reply can fill its
        /// value box. Confirming sends the new value and pushes a second time for the set reply.
        /// </summary>
        private void tsmiSetTemperature_Click(object sender, EventArgs e)
        {
            DeviceManager.GetDesiredTemperature();
            AnimationStackPush();                
            if (SetTemperatureDlgInstance.ShowDialog() == DialogResult.OK)
            {
                DeviceManager.SetTemperature(SetTemperatureDlgInstance.Value);
                AnimationStackPush();
            }
        }     


        /// <summary>
        /// A generated test spectrum counts as content: the state changes and the project is marked
        /// unsaved without any device.
        /// </summary>
        private void tsmiTest_Click(object sender, EventArgs e)
        {
            GenerateTestSpectrum();
            ASpectAppStateInstance = ASpectAppState.ProjectContainsAtLeastOneSpectrum;                         
           IsProjectSaved = false;
        }

        /// <summary>
        /// A manual single capture also clears the save-timer flag and its counter.
        /// </summary>
        private void tsmiGetSingleSpectrum_Click(object sender, EventArgs e)
        {
            GetSingleSpectrum();
            SaveTimeEnable = false;
            SaveTimerNumber = 0;
        }

        /// <summary>
        /// Refuses to capture without a connection, or while the sensitivity or temperature label
        /// still reads "-", because those labels are filled only by device replies.
        /// </summary>
        private void GetSingleSpectrum()
        {
            if (!DeviceManager.IsDeviceConnected)
            {
                MessageBox.Show(strCheckConnect, strError, MessageBoxButtons.OK,
                                MessageBoxIcon.Error);
                return;
            }
            if ((tsslSensetivityValue.Text == "-")||(tsslTemperatureValue.Text == "-"))
            {
                MessageBox.Show(strGetSensFirst, strWarning, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            // The capture event is raised before any request is sent, and again from the reply
            // handler once the spectrum arrives.
            SpectrumsViewerUnit.GenerateSpectrumsViewerEvent(SpectrumEventType.OnSpectrumCapture);

            // When dark subtraction is on in GetBeforeSpectrum mode, the dark request is sent
            // before the spectrum request, each with its own push.
            if (ASpectAppSettingsInstance.Config.DarkSpectrum.IsSubtructed)
                {
                    if (ASpectAppSettingsInstance.Config.DarkSpectrum.Mode == DarkSpectrumMode.GetBeforeSpectrum)
                    {
                        DeviceManager.GetDarkSpectrum(ASpectAppSettingsInstance.Config.Averaging.IsEnabled,
                                                      ASpectAppSettingsInstance.Config.Averaging.
                                                          AverageCount);
                        AnimationStackPush();
                    }
                }
            DeviceManager.GetSpectrum(ASpectAppSettingsInstance.Config.Averaging.IsEnabled,
                                      ASpectAppSettingsInstance.Config.Averaging.AverageCount);
            AnimationStackPush();
        }

        /// <summary>
        /// Needs only a connection; unlike GetSingleSpectrum, it does not check the sensitivity and
        /// temperature labels.
        /// </summary>
        private void tsmiGetDarkSpectrum_Click(object sender, EventArgs e)
        {
            if (!DeviceManager.IsDeviceConnected)
            {
                MessageBox.Show(strCheckConnect, strError, MessageBoxButtons.OK,
                                MessageBoxIcon.Error);
                return;
            }
            DeviceManager.GetDarkSpectrum(ASpectAppSettingsInstance.Config.Averaging.IsEnabled, ASpectAppSettingsInstance.Config.Averaging.AverageCount);
            AnimationStackPush();
        }

        /// <summary>
        /// Clicking an already checked measurement mode returns to hand mode. Otherwise all three
        /// mode items are cleared, this one is checked together with its toolbar button, and the
        /// viewer switches mode.
        /// </summary>
        private void tsmiSpectrumIndependent_Click(object sender, EventArgs e)
        {
            if (tsmiSpectrumIndependent.Checked)
            {
                UnCheckMeasurementButtons();
                this.tsbHand.Checked = true;
                this.MeasUnchek();
                SpectrumsViewerUnit.SetMeasurementMode(MouseCursorFunction.Hand);
            }
            else
            {
                this.MeasUnchek();
                tsmiSpectrumIndependent.Checked = true;
                UnCheckMeasurementButtons();
                this.tsbSpectrumIndependent.Checked = true;
                SpectrumsViewerUnit.SetMeasurementMode(MouseCursorFunction.IndependentMeasurement);
            }
        }
        /// <summary>
        /// Same toggle pattern as the independent mode, for dependent measurement.
        /// </summary>
        private void tsmiSpectrumDependent_Click(object sender, EventArgs e)
        {
            if (tsmiSpectrumDependent.Checked)
            {
                UnCheckMeasurementButtons();
                this.tsbHand.Checked = true;
                this.MeasUnchek();
                SpectrumsViewerUnit.SetMeasurementMode(MouseCursorFunction.Hand);
            }
            else
            {
                this.MeasUnchek();
                tsmiSpectrumDependent.Checked = true;
                UnCheckMeasurementButtons();
                this.tsbSpectrumDependent.Checked = true;
                SpectrumsViewerUnit.SetMeasurementMode(MouseCursorFunction.DependentMeasurement);
            }
        }

        /// <summary>
        /// Same toggle pattern, for manual peak detection.
        /// </summary>
        private void tsmiManualPeakDetection_Click(object sender, EventArgs e)
        {
            if (tsmiManualPeakDetection.Checked)
            {
                UnCheckMeasurementButtons();
                this.tsbHand.Checked = true;
                this.MeasUnchek();
                SpectrumsViewerUnit.SetMeasurementMode(MouseCursorFunction.Hand);
            }
            else
            {
                this.MeasUnchek();
                tsmiManualPeakDetection.Checked = true;
                UnCheckMeasurementButtons();
                this.tsbManualPeakDetected.Checked = true;
                SpectrumsViewerUnit.SetMeasurementMode(MouseCursorFunction.ManualPeakDetection);
            }
        }

        /// <summary>
        /// Clears only the three menu items; the toolbar buttons are handled separately by
        /// UnCheckMeasurementButtons.
        /// </summary>
        private void MeasUnchek()
        {
            this.tsmiSpectrumIndependent.Checked = false;
            this.tsmiSpectrumDependent.Checked = false;
            this.tsmiManualPeakDetection.Checked = false;
        }
        
        private void tsmiColorMeter_Click(object sender, EventArgs e)
        {
            SpectrumsViewerUnit.ShowColorMeter();
        }

        private void tsmiElementsTable_Click(object sender, EventArgs e)
        {
            SpectrumsViewerUnit.ShowElementsTable();
        }
       

        private void tsmiShowCalibrationPanel_Click(object sender, EventArgs e)
        {
            Calibration_Start();
        }
        
        private void tsmiAbout_Click(object sender, EventArgs e)
        {
            // A new About dialog is created on every click and shown modally with the stored title
            // text.
            var abtFrm = new About();
            abtFrm.Text = strAbout;
            abtFrm.ShowDialog(); 
        }

        /// <summary>
        /// An empty Location means the project has never been saved to a file, so Save As is used
        /// instead of a plain save.
        /// </summary>
        private void tsbSaveProject_Click(object sender, EventArgs e)
        {
            if (ASpectProjectInstance.Location == string.Empty)
                tsmiSaveProjectAs_Click(this, new EventArgs());
            else
                tsmiSaveProject_Click(this, new EventArgs());
        }

        private void tsbSettings_Click(object sender, EventArgs e)
        {
            // UpdateData runs before the dialog opens. If the dialog is confirmed, the settings
            // file is written and OnSettingsChanged passes on the new Config. If it is cancelled,
            // UpdateData runs again.
            ASpectAppSettingsInstance.UpdateData();
            if (ASpectAppSettingsInstance.ShowDialog() == DialogResult.OK)
            {
                var p = new Parser();
                p.SaveAppSettingsFile(ASpectAppSettingsInstance);

                var odsea = new OnSettingsChangedEventArgs{cfg = ASpectAppSettingsInstance.Config};
                OnSettingsChanged(ASpectAppSettingsInstance, odsea);
            }
            else
                ASpectAppSettingsInstance.UpdateData();            
        }

        private void tsbElements_Click(object sender, EventArgs e)
        {
            SpectrumsViewerUnit.ShowElementsTable();
        }

        private void tsbShowCalculator_Click(object sender, EventArgs e)
        {
            SpectrumsViewerUnit.ShowSpectrumCalculator();
        }

    
        /// <summary>
        /// The toolbar button and the menu item both toggle the same pair of checkmarks. Starting
        /// resets ContinuousModeFirst and ContinuousModeClose and sends the first request. Stopping
        /// sends nothing; the loop ends when the next reply finds tsbContinuousMode unchecked.
        /// </summary>
        private void tsbMultiSpectrumMode_Click(object sender, EventArgs e)
        {
            if (!DeviceManager.IsDeviceConnected)
            {
                MessageBox.Show(strCheckConnect, strError, MessageBoxButtons.OK,
                                MessageBoxIcon.Error);
                return;
            }
            if (!tsbContinuousMode.Checked)
            {
                tsbContinuousMode.Checked = true;
                multiSpectrumToolStripMenuItem.Checked = true;
                ContinuousModeFirst = true;
                ContinuousModeClose = false;
                DeviceManager.GetSpectrum(ASpectAppSettingsInstance.Config.Averaging.IsEnabled,
                                          ASpectAppSettingsInstance.Config.Averaging.AverageCount);
                AnimationStackPush();

            }
           else
            {
                tsbContinuousMode.Checked = false;
                multiSpectrumToolStripMenuItem.Checked = false;
            }
        }

        /// <summary>
        /// Mirrors tsbMultiSpectrumMode_Click but tests the menu item's checkmark; both handlers
        /// set the two controls together, so they stay in sync.
        /// </summary>
        private void multiSpectrumToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!DeviceManager.IsDeviceConnected)
            {
                MessageBox.Show(strCheckConnect, strError, MessageBoxButtons.OK,
                                MessageBoxIcon.Error);
                return;
            }
            if (!multiSpectrumToolStripMenuItem.Checked)
            {
                tsbContinuousMode.Checked = true;
                multiSpectrumToolStripMenuItem.Checked = true;
                ContinuousModeFirst = true;
                ContinuousModeClose = false;
                DeviceManager.GetSpectrum(ASpectAppSettingsInstance.Config.Averaging.IsEnabled,
                                          ASpectAppSettingsInstance.Config.Averaging.AverageCount);
                AnimationStackPush();
            }
            else
            {
                tsbContinuousMode.Checked = false;
                multiSpectrumToolStripMenuItem.Checked = false;
            }
        }


        /// <summary>
        /// Fills the dialog's five base-value boxes from the settings before showing it.
        /// </summary>
        private void tsbSensetivity_Click(object sender, EventArgs e)
        {
            SetSensetivityDlgInstance.tbBase1Value.Text = this.ASpectAppSettingsInstance.Config.Sensitivities.Value01.ToString();
            SetSensetivityDlgInstance.tbBase2Value.Text = ASpectAppSettingsInstance.Config.Sensitivities.Value02.ToString();
            SetSensetivityDlgInstance.tbBase3Value.Text = ASpectAppSettingsInstance.Config.Sensitivities.Value03.ToString();
            SetSensetivityDlgInstance.tbBase4Value.Text = ASpectAppSettingsInstance.Config.Sensitivities.Value04.ToString();
            SetSensetivityDlgInstance.tbBase5Value.Text = ASpectAppSettingsInstance.Config.Sensitivities.Value05.ToString();

        if (SetSensetivityDlgInstance.ShowDialog() == DialogResult.OK)
            {
                // On confirmation, the new sensitivity is sent, the five base values are read back
                // into the settings and saved, and a new dark spectrum is requested. Its reply
                // replaces the stored Dark entry, so it matches the new sensitivity.
                DeviceManager.SetSensetivity(SetSensetivityDlgInstance.Value);
                AnimationStackPush();
                this.ASpectAppSettingsInstance.Config.Sensitivities.Value01 = float.Parse(SetSensetivityDlgInstance.tbBase1Value.Text);
                ASpectAppSettingsInstance.Config.Sensitivities.Value02 = float.Parse(SetSensetivityDlgInstance.tbBase2Value.Text);
                ASpectAppSettingsInstance.Config.Sensitivities.Value03 = float.Parse(SetSensetivityDlgInstance.tbBase3Value.Text);
                ASpectAppSettingsInstance.Config.Sensitivities.Value04 = float.Parse(SetSensetivityDlgInstance.tbBase4Value.Text);
                ASpectAppSettingsInstance.Config.Sensitivities.Value05 = float.Parse(SetSensetivityDlgInstance.tbBase5Value.Text);
                FileParser.SaveAppSettingsFile(ASpectAppSettingsInstance);
                DeviceManager.GetDarkSpectrum(ASpectAppSettingsInstance.Config.Averaging.IsEnabled, ASpectAppSettingsInstance.Config.Averaging.AverageCount);
                AnimationStackPush();
                
            }
        }

        /// <summary>
        /// Sends a plain sensitivity request; the reply updates the status label and the
        /// sensitivity dialog.
        /// </summary>
        private void tsmiGetSensetivity_Click(object sender, EventArgs e)
        {
            DeviceManager.GetSensetivity();
            AnimationStackPush();
        }

        /// <summary>
        /// The menu item reuses the toolbar handler, so both paths fill, show and apply the dialog
        /// the same way.
        /// </summary>
        private void tsmiSetSensetivity_Click(object sender, EventArgs e)
        {
            tsbSensetivity_Click(this,new EventArgs());                    
        }

        private void tsbCalibrationPanel_Click(object sender, EventArgs e)
        {
            Calibration_Start();
        }

        private void calculatorToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.SpectrumsViewerUnit.ShowSpectrumCalculator();
        }
    }
}
