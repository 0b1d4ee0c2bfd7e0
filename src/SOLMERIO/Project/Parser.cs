/*
 * Reads and writes the application's XML files and plain-text spectrum files. It handles a project
 * file, with a description block and a list of spectra; Settings.xml beside the executable, with
 * user configuration; text exports of a single spectrum; and lamp text files converted onto the
 * spectrum grid. Saving builds XML element by element with XmlTextWriter. Loading reads a whole
 * XmlDocument and dispatches on element names, so the names written and the names matched on load
 * must stay in step. The two shared CultureInfo fields let loaders accept both '.' and ','
 * decimals and make the settings writer use '.'. SaveProject only truncates an existing file, so a
 * new project must go through SaveProjectAs first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.Xml;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Reflection;
using System.Globalization;

namespace SOLMERIO
{
    /// <summary>
    /// Holds no project or settings data. Its only state is the two culture objects, so one
    /// instance can serve every save, load and export in any order.
    /// </summary>
    class Parser
    {
        //Этот класс реализует сериализацию проекта
        CultureInfo ci_ru;//( типа формат double для России)
        /// <summary>
        /// ci_ru parses numbers whose decimal mark is a comma. ci_en formats every settings number
        /// and parses numbers that contain a dot, so files written with either decimal mark can be
        /// read back.
        /// </summary>
        CultureInfo ci_en;// (типа формат double для англ)

        /// <summary>
        /// Settings.xml in the folder the executable was started from. Both settings methods read
        /// this property on each call, so the location follows Application.StartupPath and not the
        /// current working directory.
        /// </summary>
        string SettingsFilePath// Путь, по которому лежит файл настроек приложения
        {
            get
            {
                return Path.Combine(Application.StartupPath, "Settings.xml");
            }
            
        }


        /// <summary>
        /// Builds both cultures once, so every Parse and ToString below reuses the same objects
        /// instead of creating a CultureInfo per value.
        /// </summary>
        public Parser()
        {
            ci_ru = new CultureInfo("ru-RU");
            ci_en = new CultureInfo("en-US");
            
        }

        /// <summary>
        /// Creates an empty file when the target does not exist, because SaveProject opens with
        /// FileMode.Truncate, which throws on a missing file. ap.Location is replaced by the new
        /// path before saving, so later plain saves go to this file.
        /// </summary>
        public void SaveProjectAs(string path, ASpectProject ap)//Сохранить проект как
        {
            FileInfo fi = new FileInfo(path);
            if (!fi.Exists)
            {
                // The stream from Create is closed at once, so its handle does not block the
                // truncating open that SaveProject makes next.
                FileStream fs = fi.Create();
                fs.Close();
            }

            ap.Location = path;
            SaveProject(ap);
        }

        /// <summary>
        /// Overwrites the file at ap.Location with the whole project: a Description block, one
        /// Spectrum element per saved spectrum, and empty Processing and Elements blocks. Values
        /// are formatted with en-US, so floats carry a '.' that LoadProject detects. Exceptions
        /// from the stream or writer are not caught and reach the caller.
        /// </summary>
        public void SaveProject(ASpectProject ap)// Сохранить проект
        {
            // Truncate empties an existing file and does not create one; a missing file throws
            // FileNotFoundException, which is why SaveProjectAs creates it first.
            FileStream fs = new FileStream(ap.Location, FileMode.Truncate, FileAccess.Write);
            XmlTextWriter xw = new XmlTextWriter(fs, System.Text.Encoding.Default);
            xw.WriteStartDocument();
            xw.WriteStartElement("ASPECTProject"); // начало основоного объекта

            // A local en-US culture that formats the same way as ci_en, so every number below is
            // written with a '.' decimal point and no comma.
            CultureInfo ci = new CultureInfo("en-us");

            #region Описание проекта
            // Each description field is a child element with a single 'value' attribute.
            // LoadProject reads Attributes[0] and not the attribute by name, so the value must
            // remain the first attribute on each element.
            xw.WriteStartElement("Description");        // начала описания проекта

            xw.WriteStartElement("Name");       //Поле Имя
            xw.WriteAttributeString("value", ap.ProjectName.ToString(ci));
            xw.WriteEndElement();       //Конец поля имя

            xw.WriteStartElement("Version");       //Поле Версия ПО
            // Version is written as an integer. LoadProject compares it with 200 to decide whether
            // each Spectrum element carries a Type attribute, e.g. 201 does and 200 does not.
            xw.WriteAttributeString("value", ap.Version.ToString(ci));
            xw.WriteEndElement();       //Конец поля Версия ПО

            xw.WriteStartElement("HWRevision");       //Поле Версия hardware
            // Written under the name HWRevision. The loader also accepts HardwareRevision for the
            // same field, so either name reads back into HardwareRevision.
            xw.WriteAttributeString("value", ap.HardwareRevision.ToString(ci));
            xw.WriteEndElement();       //Конец поля Версия hardware

            xw.WriteStartElement("FWRevision");       //Поле Версия firmware
            // Written under the name FWRevision. The loader also accepts FirmWareRevision, so
            // files using either element name fill FirmWareRevision.
            xw.WriteAttributeString("value", ap.FirmWareRevision.ToString(ci));
            xw.WriteEndElement();       //Конец поля Версия firmware

            xw.WriteEndElement();       //Конец описания проекта
            #endregion


            #region Запись спектра с датчика
            // Only spectra whose Type is not OnlyRead are saved. The Spectrums element is still
            // written, empty, when the list is empty or every spectrum is skipped.
            xw.WriteStartElement("Spectrums");      //начало спектра
            for (int icou = 0; icou < ap.Spectrums.Count; icou++)
            {
                if (ap.Spectrums[icou].Type != SpectrumType.OnlyRead)
                {
                    // The Type attribute on this element is always the integer for Standart,
                    // whatever the spectrum's own type. It must remain the first attribute,
                    // because the loader reads the type from Attributes[0].
                    xw.WriteStartElement("Spectrum");   //1) начало весь спектр

                    //v2.0.0.6
                    xw.WriteAttributeString("Type", ((int)SpectrumType.Standart).ToString());
                    #region  Spectrum Name
                    xw.WriteStartElement("SpectrumName");    // 1.1) начало Имя спектра
                    // SpectrumName opens a fixed series of child elements, each holding one
                    // 'Value' attribute. The loader matches them by element name, so their order
                    // inside Spectrum does not matter on load, but each must keep Value as its
                    // first attribute.
                    xw.WriteAttributeString("Value", ap.Spectrums[icou].SpectrumName.ToString(ci));
                    xw.WriteEndElement();                               // конец Имя спектра
                    #endregion

                    #region Sensitivity
                    xw.WriteStartElement("Sensitivity");    // 1.2)  Sensitivity
                    // The loader reads Sensitivity back with int.Parse, so the text written here
                    // has to be a whole number for the project to load.
                    xw.WriteAttributeString("Value", ap.Spectrums[icou].Sensitivity.ToString(ci));
                    xw.WriteEndElement();                           // Sensitivity
                    #endregion

                    #region CCDTemperature
                    xw.WriteStartElement("CCDTemperature"); // 1.3) CCDTemperature
                    // CCDTemperature, StartWaveValue and EndWaveValue are written with en-US, e.g.
                    // 25.5. A value with no fraction, such as 25, carries no separator, and the
                    // loader then parses it with ru-RU to the same number.
                    xw.WriteAttributeString("Value", ap.Spectrums[icou].CCDTemperature.ToString(ci));
                    xw.WriteEndElement();                           // CCDTemperature
                    #endregion

                    #region StartWaveValue
                    xw.WriteStartElement("StartWaveValue");    // 1.4)  StartWaveValue
                    xw.WriteAttributeString("Value", ap.Spectrums[icou].StartWaveValue.ToString(ci));
                    xw.WriteEndElement();                           // StartWaveValue
                    #endregion

                    #region EndWaveValue
                    xw.WriteStartElement("EndWaveValue");    // 1.5)  EndWaveValue
                    xw.WriteAttributeString("Value", ap.Spectrums[icou].EndWaveValue.ToString(ci));
                    xw.WriteEndElement();                           // EndWaveValue
                    #endregion

                    #region Color
                    xw.WriteStartElement("Color");          // 1.6) Цвет 
                    // The pen colour is stored as one signed ARGB integer. Opaque colours have
                    // alpha 255 in the top byte and so come out negative: opaque black is
                    // -16777216. Color.FromArgb on load turns that back into the same colour,
                    // alpha included.
                    xw.WriteAttributeString("Value", ap.Spectrums[icou].pen.Color.ToArgb().ToString(ci));
                    xw.WriteEndElement();                               // конец Цвет
                    #endregion

                    #region Width
                    xw.WriteStartElement("Width");          // 1.7) Width 
                    // Pen width is a float. It is written with en-US, so a width of 1.5 appears as
                    // 1.5, and the loader parses it by the same dot-or-comma rule as the other
                    // floats.
                    xw.WriteAttributeString("Value", ap.Spectrums[icou].pen.Width.ToString(ci));
                    xw.WriteEndElement();                               // конец Width
                    #endregion

                    #region Style
                    xw.WriteStartElement("Style");          // 1.8) Style
                    // DashStyle is stored as its integer value, e.g. Solid is 0 and Dash is 1. The
                    // loader casts that integer straight back to DashStyle.
                    xw.WriteAttributeString("Value", ((int)ap.Spectrums[icou].pen.DashStyle).ToString());
                    xw.WriteEndElement();                               // конец Style
                    #endregion

                    #region spectrum Visibility
                    xw.WriteStartElement("SpectrumVisibility");         // 1.9) Видимость спетра
                    // Booleans are written with ToString, giving True or False. bool.Parse on load
                    // accepts these in any letter case.
                    xw.WriteAttributeString("Value", ap.Spectrums[icou].SpectrumVisibility.ToString(ci));
                    xw.WriteEndElement();                                               // конец Видимость спетра
                    #endregion

                    #region Date Created
                    xw.WriteStartElement("DateCreated");            // 1.10)
                    // DateCreated is formatted with en-US month/day order, and the loader parses
                    // it with ci_en. The two cultures have to stay the same, or days and months
                    // swap for dates such as 3 April.
                    xw.WriteAttributeString("Value", ap.Spectrums[icou].DateCreated.ToString(ci));
                    xw.WriteEndElement();                                           // Конец DateCreated
                    #endregion

                    #region RealSpectrum
                    xw.WriteStartElement("Data");                   // 1.11) Данные
                    // Size holds the point count, followed by one Intensity element per point. The
                    // loader rejects a Size larger than the number of child elements, so the count
                    // and the children must always be written together.
                    xw.WriteAttributeString("Size", ap.Spectrums[icou].RealSpectrum.Length.ToString(ci));
                    for (int j = 0; j < ap.Spectrums[icou].RealSpectrum.Length; j++)
                    {
                        xw.WriteStartElement("Intensity");       // 1.11.1) данные
                        // One Intensity element per point, in array order. The loader fills its
                        // array by position, so this order is the only thing that ties each value
                        // to its index.
                        xw.WriteAttributeString("Value", ap.Spectrums[icou].RealSpectrum[j].ToString(ci));
                        xw.WriteEndElement();
                    }
                    xw.WriteEndElement();                                           // Конец RealSpectrum
                    #endregion

                    xw.WriteEndElement();                      //  2) конец спектра
                }
            }

            xw.WriteEndElement(); // конец блока спектра
            #endregion
            

            #region Запись обработок
            // Processing and Elements are written as empty elements. LoadProject has no case for
            // them and skips them, so they only keep the file layout.
            xw.WriteStartElement("Processing");
            {    // процессинговая часть проекта
            }
            xw.WriteEndElement();
            #endregion
            
            #region Запись элементов
            xw.WriteStartElement("Elements");
            {   //часть элементов проекта
            }
            xw.WriteEndElement();
            #endregion
            
            xw.WriteEndElement(); // конец основоного объекта
            xw.WriteEndDocument();
            xw.Flush();
            // Closing the writer also closes the FileStream it was given, so the file is released
            // when this method returns normally.
            xw.Close();
        }

        /// <summary>
        /// Returns true with a filled project when the whole file parses. Any exception, from a
        /// missing file, malformed XML, a missing attribute or a bad number, is caught and gives
        /// false. On false, ap still holds whatever was read before the failure, including spectra
        /// already added.
        /// </summary>
        public bool LoadProject(string path, out ASpectProject ap)// Открыть проект
        {
            ap = new ASpectProject();
            XmlTextReader tr = null;
            try
            {
                // Location is set before reading, so a loaded project saves back to the file it
                // came from.
                ap.Location = path;
                //открываем файл XML тем же конструктором
                tr = new XmlTextReader(path);
                //игнорируем все символы-разделители, так как этот код не обязательно переносить на др. платформы
                tr.WhitespaceHandling = WhitespaceHandling.None;
                //грузим документ чтения, так как отсюда мы будем считывать, а не записывать
                XmlDocument xdoc = new XmlDocument();
                // The whole file is loaded into a DOM and then walked by element name. Elements
                // with unknown names are skipped at every level, so a file loads as long as the
                // names it shares with this code match.
                xdoc.Load(tr);

                foreach (XmlNode xn in xdoc.DocumentElement)
                {
                    switch (xn.Name)
                    {
                        case "Description":
                            {
                                foreach (XmlNode xn2 in xn)
                                {
                                    switch (xn2.Name)
                                    {
                                        case "Name":
                                            {
                                                // Attributes are taken by position, not by name, so
                                                // each element's value must be its first attribute.
                                                // An element with no attributes throws, and the
                                                // whole load returns false.
                                                ap.ProjectName = xn2.Attributes[0].Value;
                                                break;
                                            }
                                        case "Version":
                                            {
                                                // int.Parse here has no culture argument and uses
                                                // the current culture. Version must be read before
                                                // the Spectrums block, since each Spectrum's Type
                                                // handling depends on it; SaveProject writes
                                                // Description first, which keeps that order.
                                                ap.Version = int.Parse(xn2.Attributes[0].Value);
                                                break;
                                            }
                                        case "HardwareRevision":
                                        // Both spellings are handled the same way, so files using
                                        // either element name load into HardwareRevision.
                                        case "HWRevision":
                                            {
                                                ap.HardwareRevision = int.Parse(xn2.Attributes[0].Value);
                                                break;
                                            }
                                        case "FirmWareRevision":
                                        // Both spellings are handled the same way, so files using
                                        // either element name load into FirmWareRevision.
                                        case "FWRevision":
                                            {
                                                ap.FirmWareRevision = int.Parse(xn2.Attributes[0].Value);
                                                break;
                                            }
                                    }
                                }
                                break;
                            }
                        case "Spectrums":
                            {
                                foreach (XmlNode xn1 in xn)
                                {
                                    switch (xn1.Name)
                                    {
                                        case "Spectrum":
                                            {
                                                Spectrum spectr = new Spectrum();
                                                // Each Spectrum element starts from a new object
                                                // with a black pen. Pen colour, width and style are
                                                // then changed only by the child elements that are
                                                // present.
                                                spectr.pen = new Pen(Brushes.Black);
                                                //v2.0.0.6
                                                if (ap.Version > 200)
                                                {
                                                    // Files with Version above 200 carry the spectrum
                                                    // type as the first attribute of the Spectrum
                                                    // element. A file at Version 201 reads it; one at
                                                    // 200 skips it and gets Standart.
                                                    spectr.Type = (SpectrumType)int.Parse(xn1.Attributes[0].Value);
                                                    if (spectr.Type == SpectrumType.OnlyRead)
                                                    {
                                                       
                                                        // An OnlyRead type read from the file is turned into
                                                        // Standart, so no spectrum loaded by this method is
                                                        // OnlyRead.
                                                        spectr.Type = SpectrumType.Standart; 
                                                    }
                                                }
                                                else
                                                {
                                                    spectr.Type = SpectrumType.Standart;
                                                }
                                                #region Блок Параметров
                                                foreach (XmlNode xn2 in xn1)
                                                {
                                                    switch (xn2.Name)
                                                    {
                                                        case "SpectrumName":
                                                            {
                                                                spectr.SpectrumName = xn2.Attributes[0].Value;
                                                                break;
                                                            }
                                                        case "Sensitivity":
                                                            {
                                                                // int.Parse with no culture argument uses the
                                                                // current culture's integer rules, and fails the
                                                                // load if the text holds a fraction.
                                                                spectr.Sensitivity = int.Parse(xn2.Attributes[0].Value);
                                                                break;
                                                            }
                                                        case "CCDTemperature":
                                                            {
                                                                // The decimal mark decides the culture: text
                                                                // containing '.' is parsed with en-US, anything else
                                                                // with ru-RU, where ',' is the decimal mark. So
                                                                // '12.5' and '12,5' both give 12.5, and '12' is read
                                                                // the same way by either. The same choice is
                                                                // repeated for every float in a Spectrum.
                                                                if (xn2.Attributes[0].Value.Contains('.'))
                                                                    spectr.CCDTemperature = float.Parse(xn2.Attributes[0].Value, ci_en.NumberFormat);
                                                                else
                                                                    spectr.CCDTemperature = float.Parse(xn2.Attributes[0].Value, ci_ru.NumberFormat);
                                                                break;
                                                            }
                                                        case "StartWaveValue":// значение начала спектра 
                                                            {
                                                                if (xn2.Attributes[0].Value.Contains('.'))
                                                                    spectr.StartWaveValue = float.Parse(xn2.Attributes[0].Value, ci_en.NumberFormat);
                                                                else
                                                                    spectr.StartWaveValue = float.Parse(xn2.Attributes[0].Value, ci_ru.NumberFormat);
                                                                break;
                                                            }
                                                        case "EndWaveValue":// значение конца спектра
                                                            {
                                                                if (xn2.Attributes[0].Value.Contains('.'))
                                                                    spectr.EndWaveValue = float.Parse(xn2.Attributes[0].Value, ci_en.NumberFormat);
                                                                else
                                                                    spectr.EndWaveValue = float.Parse(xn2.Attributes[0].Value, ci_ru.NumberFormat);
                                                                break;
                                                            }
                                                        case "Color":   //цвет спектра
                                                            {
                                                                // Color.FromArgb takes the signed integer written on
                                                                // save and restores alpha as well as red, green and
                                                                // blue.
                                                                spectr.pen.Color = Color.FromArgb(int.Parse(xn2.Attributes[0].Value));
                                                                break;
                                                            }
                                                        case "Width":
                                                            {
                                                                if (xn2.Attributes[0].Value.Contains('.'))
                                                                    spectr.pen.Width = float.Parse(xn2.Attributes[0].Value, ci_en.NumberFormat);
                                                                else
                                                                    spectr.pen.Width = float.Parse(xn2.Attributes[0].Value, ci_ru.NumberFormat);
                                                                break;
                                                            }
                                                        case "Style":
                                                            {
                                                                // Restores the dash style from the integer written
                                                                // on save, e.g. 0 gives Solid.
                                                                spectr.pen.DashStyle = (DashStyle)int.Parse(xn2.Attributes[0].Value);
                                                                break;
                                                            }
                                                        case "SpectrumVisibility":
                                                            {
                                                                spectr.SpectrumVisibility = bool.Parse(xn2.Attributes[0].Value);
                                                                break;
                                                            }
                                                        case "DateCreated":
                                                            {
                                                                // Parsed with en-US to match the en-US formatting
                                                                // used on save, whatever the machine's own culture
                                                                // is.
                                                                spectr.DateCreated = DateTime.Parse(xn2.Attributes[0].Value, ci_en);
                                                                break;
                                                            }
                                                        case "Data":
                                                            {
                                                                // Size must lie between 0 and the number of child
                                                                // elements. Otherwise FormatException is thrown and
                                                                // caught by the outer handler, and the whole load
                                                                // returns false; e.g. Size 2048 with only 2000
                                                                // Intensity children fails the load.
                                                                int dimension = int.Parse(xn2.Attributes[0].Value);
                                                                if (dimension < 0 || dimension > xn2.ChildNodes.Count)
                                                                    throw new FormatException();
                                                                // The array length comes from Size and not from the
                                                                // child count, so children beyond Size are never
                                                                // stored.
                                                                float[] temp = new float[dimension];

                                                                int i = 0;
                                                                // A failure inside this loop does not fail the load;
                                                                // the catch zeroes the points from the failing index
                                                                // on. Extra children beyond Size also end up here,
                                                                // because writing temp[dimension] throws after all
                                                                // Size points are filled. The zeroing loop then has
                                                                // nothing left to do.
                                                                try
                                                                {
                                                                    foreach (XmlNode xn3 in xn2)
                                                                    {
                                                                        if (xn3.Attributes[0].Value.Contains('.'))
                                                                            temp[i] = float.Parse(xn3.Attributes[0].Value, ci_en.NumberFormat);
                                                                        else
                                                                            temp[i] = float.Parse(xn3.Attributes[0].Value, ci_ru.NumberFormat);

                                                                        // Each point is clamped to the range -1000000 to
                                                                        // 1000000, e.g. 2500000 becomes 1000000 and -3000000
                                                                        // becomes -1000000.
                                                                        if (temp[i] < -1000000)
                                                                            temp[i] = -1000000;
                                                                        if (temp[i] > 1000000)
                                                                            temp[i] = 1000000;

                                                                        i++;
                                                                    }
                                                                }
                                                                catch
                                                                {
                                                                    // Sets every point from the failed index to the end
                                                                    // to zero. For example, a parse failure at point 10
                                                                    // of 100 keeps points 0 to 9 and zeroes points 10 to
                                                                    // 99.
                                                                    for (int ii = i; ii < dimension; ii++)
                                                                        temp[ii] = 0;
                                                                }

                                                                spectr.RealSpectrum = temp;
                                                                break;
                                                            }
                                                    }
                                                }
                                                #endregion

                                                // The spectrum is added only after all its child
                                                // elements are read. A throw before this point
                                                // leaves it out of ap.Spectrums, while spectra added
                                                // earlier stay.
                                                ap.Spectrums.Add(spectr);
                                                break;
                                            }
                                                
                                    }
                                }
                                break;
                            }
                    }
                }
                //логично, что документ надо закрывать
                tr.Close();
                return true;
            }
            catch (Exception)
            {
                // tr is null only if the XmlTextReader constructor itself threw, so the reader is
                // closed only when it was created.
                if (tr != null)
                    tr.Close();
                return false;
            }
        }

        /// <summary>
        /// Rewrites Settings.xml from settings.Config, with one element per option under an
        /// ASpectSettings root. Numbers are formatted with en-US and booleans as True or False,
        /// matching what LoadAppSettingsFile parses. Errors are not caught, so a file that cannot
        /// be written throws to the caller.
        /// </summary>
        public void SaveAppSettingsFile (ASpectAppSettings settings)
        {
            FileInfo fi = new FileInfo(SettingsFilePath);
            FileStream fs;

            // Both branches leave a new, empty file open for writing: Create overwrites an
            // existing file, and CreateNew makes a missing one.
            if (fi.Exists)
            {
                fs = new FileStream(SettingsFilePath, FileMode.Create, FileAccess.Write);
            }
            else
            {
                fs = new FileStream(SettingsFilePath, FileMode.CreateNew, FileAccess.Write);
            }

            XmlTextWriter xw = new XmlTextWriter(fs, System.Text.Encoding.Default);
            xw.WriteStartDocument();
            #region Основной элемент и атрибуты к нему
            xw.WriteStartElement("ASpectSettings");
            // Version is the fixed text '2,0' and ModifiedDate is today in the current culture's
            // long date form. LoadAppSettingsFile reads neither attribute.
            xw.WriteAttributeString("Version", "2,0");
            xw.WriteAttributeString("ModifiedDate", System.DateTime.Now.ToLongDateString());
            #endregion

            #region RecentProjects
            xw.WriteStartElement("RecentProjects");
            // Each recent project path becomes one Path element in list order, and the loader
            // rebuilds the list in the same order.
            foreach(string str in settings.Config.RecentProjects)
            {
                xw.WriteStartElement("Path");
                xw.WriteAttributeString("Value", str);
                xw.WriteEndElement();
            }
            xw.WriteEndElement();
            #endregion

            #region ProjectType
            xw.WriteStartElement("ProjectType");
            // The capture mode, like the dark spectrum mode and the language below, is stored as
            // its enum's integer value and cast straight back on load.
            xw.WriteAttributeString("id", ((int)settings.Config.SpectrumCaptureMode).ToString(ci_en.NumberFormat));
            xw.WriteEndElement();
            #endregion

            #region Post Processing
            xw.WriteStartElement("PostProcessing");
            {
                #region Averaging
                xw.WriteStartElement("Averaging");
                {
                    xw.WriteStartElement("Enabled");
                    xw.WriteAttributeString("Value", settings.Config.Averaging.IsEnabled.ToString());
                    xw.WriteEndElement();
                    xw.WriteStartElement("AverageCount");
                    // The loader reads AverageCount with UInt16.Parse, so only whole numbers from
                    // 0 to 65535 load back.
                    xw.WriteAttributeString("Value", settings.Config.Averaging.AverageCount.ToString(ci_en.NumberFormat));
                    xw.WriteEndElement();
                }
                xw.WriteEndElement();
                #endregion
                #region Subtract Dark Spectrum
                xw.WriteStartElement("SubtractDarkSpectrum");
                // The subtract flag is written directly inside PostProcessing as
                // SubtractDarkSpectrum. DarkSpectrumMode is a sibling element, not a child of it.
                xw.WriteAttributeString("Value", settings.Config.DarkSpectrum.IsSubtructed.ToString());
                xw.WriteEndElement();
                #region Dark Spectrum Mode
                xw.WriteStartElement("DarkSpectrumMode");
                // Two attributes are read by position on load: Param01 is the mode number and
                // Param02 the acquire period, read as Attributes[0] and Attributes[1]. Their order
                // must stay as written here.
                xw.WriteAttributeString("Param01", ((int)settings.Config.DarkSpectrum.Mode).ToString(ci_en.NumberFormat));
                xw.WriteAttributeString("Param02", settings.Config.DarkSpectrum.AcquarePeriod.ToString(ci_en.NumberFormat));
                xw.WriteEndElement();
                #endregion
                #endregion
                #region Geometrical Filter
                xw.WriteStartElement("DeleteNoiseGeometrically");
                // The geometric noise filter flag is written as DeleteNoiseGeometrically, and the
                // loader looks for that name.
                xw.WriteAttributeString("Value", settings.Config.Filtering.IsGeometricalFilterEnabled.ToString());
                xw.WriteEndElement();
                #endregion
                #region Spline filer 
                xw.WriteStartElement("SplineFiltering");
                {
                    xw.WriteStartElement("Enabled");
                    xw.WriteAttributeString("Value", settings.Config.Filtering.IsSplineFilterEnabled.ToString());
                    xw.WriteEndElement();
                    xw.WriteStartElement("SplineFilterWeight");
                    // The spline weight is a float written with en-US, e.g. the default 1 is
                    // written as 1 and 0.75 as 0.75.
                    xw.WriteAttributeString("Value", settings.Config.Filtering.SplineFilterWeight.ToString(ci_en.NumberFormat));
                    xw.WriteEndElement();
                }
                xw.WriteEndElement();
                #endregion
                #region Spectral Compensation
                xw.WriteStartElement("SpectralCorrection");
                {
                    xw.WriteStartElement("Enabled");
                    xw.WriteAttributeString("Value", settings.Config.SpectralCorrection.IsEnabled.ToString());
                    xw.WriteEndElement();
                    xw.WriteStartElement("EtalonFileLocation");
                    // Both correction file paths are written as attribute text. XmlTextWriter
                    // escapes characters such as & and quotes, so such paths are read back
                    // unchanged.
                    xw.WriteAttributeString("Value", settings.Config.SpectralCorrection.FilePathEtalon);
                    xw.WriteEndElement();
                    xw.WriteStartElement("RealFileLocation");
                    xw.WriteAttributeString("Value", settings.Config.SpectralCorrection.FilePathReal);
                    xw.WriteEndElement();
                }
                xw.WriteEndElement();
                #endregion
                #region Cut spectrum from below 
                xw.WriteStartElement("CutSpectrum");
                {
                    xw.WriteStartElement("Enabled");
                    xw.WriteAttributeString("Value", settings.Config.Filtering.IsCutOffFilterEnabled.ToString());
                    xw.WriteEndElement();
                    xw.WriteStartElement("CutLevel");
                    // CutLevel is a float written with en-US; its default is 0.5, written as 0.5.
                    xw.WriteAttributeString("Value", settings.Config.Filtering.CutLevel.ToString(ci_en.NumberFormat));
                    xw.WriteEndElement();
                }
                xw.WriteEndElement();
                #endregion
                #region  Element analyzer
                xw.WriteStartElement("ElementAnalysis");
                {
                    xw.WriteStartElement("Enabled");
                    // The element analysis flag and four wavelength limits are stored as Enabled,
                    // Len1Start/Len1Stop and Len2Start/Len2Stop. With the defaults this writes
                    // False, 250, 250.1, 500 and 500.1.
                    xw.WriteAttributeString("Value", settings.Config.ElementsAnalysisConfig.IsElAnEnabled.ToString(ci_en.NumberFormat));
                    xw.WriteEndElement();
                    xw.WriteStartElement("Len1Start");
                    xw.WriteAttributeString("Value", settings.Config.ElementsAnalysisConfig.L1Start.ToString(ci_en.NumberFormat));
                    xw.WriteEndElement();
                    xw.WriteStartElement("Len1Stop");
                    xw.WriteAttributeString("Value", settings.Config.ElementsAnalysisConfig.L1Stop.ToString(ci_en.NumberFormat));
                    xw.WriteEndElement();
                    xw.WriteStartElement("Len2Start");
                    xw.WriteAttributeString("Value", settings.Config.ElementsAnalysisConfig.L2Start.ToString(ci_en.NumberFormat));
                    xw.WriteEndElement();
                    xw.WriteStartElement("Len2Stop");
                    xw.WriteAttributeString("Value", settings.Config.ElementsAnalysisConfig.L2Stop.ToString(ci_en.NumberFormat));
                    xw.WriteEndElement();
                }
                xw.WriteEndElement();
                #endregion
                #region Transmittance
                xw.WriteStartElement("Transmittance");
                {
                    xw.WriteStartElement("TrVal");
                    // Transmittance settings use the short names TrVal, TrLim, TrWL and TrWR, and
                    // the loader matches exactly these names.
                    xw.WriteAttributeString("Value", settings.Config.TransmittanceConfig.TransmValue.ToString(ci_en.NumberFormat));
                    xw.WriteEndElement();
                    xw.WriteStartElement("TrLim");
                    xw.WriteAttributeString("Value", settings.Config.TransmittanceConfig.TransmLimit.ToString(ci_en.NumberFormat));
                    xw.WriteEndElement();
                    xw.WriteStartElement("TrWL");
                    xw.WriteAttributeString("Value", settings.Config.TransmittanceConfig.TransmWaveL.ToString(ci_en.NumberFormat));
                    xw.WriteEndElement();
                    xw.WriteStartElement("TrWR");
                    xw.WriteAttributeString("Value", settings.Config.TransmittanceConfig.TransmWaveR.ToString(ci_en.NumberFormat));
                    xw.WriteEndElement();
                }
                xw.WriteEndElement();
                #endregion
                
            }
            xw.WriteEndElement();
            #endregion
            #region Base Sensitivities
            xw.WriteStartElement("BaseSensitivities");
            {
                xw.WriteStartElement("Value01");
                // Five base sensitivities are stored as Value01 to Value05. With the defaults they
                // are 1, 5, 10, 50 and 100.
                xw.WriteAttributeString("Value", settings.Config.Sensitivities.Value01.ToString(ci_en.NumberFormat));
                xw.WriteEndElement();
                xw.WriteStartElement("Value02");
                xw.WriteAttributeString("Value", settings.Config.Sensitivities.Value02.ToString(ci_en.NumberFormat));
                xw.WriteEndElement();
                xw.WriteStartElement("Value03");
                xw.WriteAttributeString("Value", settings.Config.Sensitivities.Value03.ToString(ci_en.NumberFormat));
                xw.WriteEndElement();
                xw.WriteStartElement("Value04");
                xw.WriteAttributeString("Value", settings.Config.Sensitivities.Value04.ToString(ci_en.NumberFormat));
                xw.WriteEndElement();
                xw.WriteStartElement("Value05");
                xw.WriteAttributeString("Value", settings.Config.Sensitivities.Value05.ToString(ci_en.NumberFormat));
                xw.WriteEndElement();
            }
            xw.WriteEndElement();
            #endregion
            #region UnitsState
            xw.WriteStartElement("UnitsState");
            {
                #region ColorMeter
                xw.WriteStartElement("ColorMeter");
                {
                    xw.WriteStartElement("VisibilityAfterSpectrumAcquired");
                    // ColorMeter keeps two flags and the zone markup file path, written as plain
                    // attribute text.
                    xw.WriteAttributeString("Value", settings.Config.ColorMeterUnitConfig.VisibilityAfterSpectrumAcquired.ToString());
                    xw.WriteEndElement();

                    xw.WriteStartElement("MinimalisticView");
                    xw.WriteAttributeString("Value", settings.Config.ColorMeterUnitConfig.IsMinimalisticView.ToString());
                    xw.WriteEndElement();

                    xw.WriteStartElement("ZoneMarkUpFile");
                    xw.WriteAttributeString("Value", settings.Config.ColorMeterUnitConfig.ZoneMarkUpFile);
                    xw.WriteEndElement();
                }
                xw.WriteEndElement();
                #endregion
                
                #region Spectrum viewer
                xw.WriteStartElement("SpectrumsViewer");
                {
                    xw.WriteStartElement("IsROIEnabled");
                    xw.WriteAttributeString("Value", settings.Config.SpectrumsViewerUnitConfig.IsROIEnabled.ToString());
                    xw.WriteEndElement();

                    xw.WriteStartElement("XMinROI");
                    // The spectrum viewer ROI bounds and threshold are floats written with en-US.
                    // The defaults are 180, 1080 and 10.
                    xw.WriteAttributeString("Value", settings.Config.SpectrumsViewerUnitConfig.XMinROI.ToString(ci_en.NumberFormat));
                    xw.WriteEndElement();

                    xw.WriteStartElement("XMaxROI");
                    xw.WriteAttributeString("Value", settings.Config.SpectrumsViewerUnitConfig.XMaxROI.ToString(ci_en.NumberFormat));
                    xw.WriteEndElement();

                    xw.WriteStartElement("ThLevel");
                    xw.WriteAttributeString("Value", settings.Config.SpectrumsViewerUnitConfig.ThLevel.ToString(ci_en.NumberFormat));
                    xw.WriteEndElement();
                }
                xw.WriteEndElement();
                #endregion
            }
            xw.WriteEndElement();
            #endregion
            #region Language
            xw.WriteStartElement("Language");
            // The UI language is stored as the UILang integer value and cast back on load.
            xw.WriteAttributeString("Value", ((int)settings.Config.Lang).ToString(ci_en.NumberFormat));
            xw.WriteEndElement();
            #endregion

            // WriteEndDocument closes every element still open, here the ASpectSettings root,
            // which has no explicit WriteEndElement.
            xw.WriteEndDocument();
            xw.Flush();
            xw.Close();
            fs.Close();
        }
        /// <summary>
        /// Replaces settings.Config with a new Config and fills it from Settings.xml. If the file
        /// is missing, each option below gets a built-in default and the file is written at once,
        /// so later starts read those values back. Options absent from an existing file keep what
        /// the new Config holds.
        /// </summary>
        public void LoadAppSettingsFile(ASpectAppSettings settings)
        {
            settings.Config = new Config();
            FileInfo fi = new FileInfo(SettingsFilePath);

            if (!fi.Exists)
            {
                settings.Config.RecentProjects = new List<string>();
                // The default capture mode replaces the last spectrum. The dark spectrum is
                // subtracted, taken when sensitivity changes, with a period value of 30.
                settings.Config.SpectrumCaptureMode = SpectrumCaptureMode.ReplaceLastSpectrum;
                
                settings.Config.DarkSpectrum.IsSubtructed = true;
                settings.Config.DarkSpectrum.Mode = DarkSpectrumMode.GetWhenSensetivityChanged;
                settings.Config.DarkSpectrum.AcquarePeriod = 30;

                settings.Config.Filtering.IsGeometricalFilterEnabled = false;

                settings.Config.Averaging.IsEnabled = false;
                // Averaging is off by default, with 5 as the stored count. The spline filter is
                // off with weight 1, and the cut-off filter is off with level 0.5.
                settings.Config.Averaging.AverageCount = 5;


                settings.Config.Filtering.IsSplineFilterEnabled = false;
                settings.Config.Filtering.SplineFilterWeight = 1f;

                settings.Config.Filtering.IsCutOffFilterEnabled = false;
                settings.Config.Filtering.CutLevel = 0.5f;

                settings.Config.SpectralCorrection.IsEnabled = false;
                settings.Config.SpectralCorrection.FilePathEtalon = string.Empty;
                settings.Config.SpectralCorrection.FilePathReal = string.Empty;
                // With correction off and no file paths, the correction factors start as null.
                settings.Config.SpectralCorrection.SpectralCorrectionFactors = null;

                // Default base sensitivities are 1, 5, 10, 50 and 100, the same five values
                // Settings.xml will hold after the save below.
                settings.Config.Sensitivities.Value01 = 1f;
                settings.Config.Sensitivities.Value02 = 5f;
                settings.Config.Sensitivities.Value03 = 10f;
                settings.Config.Sensitivities.Value04 = 50f;
                settings.Config.Sensitivities.Value05 = 100f;

                settings.Config.ColorMeterUnitConfig.VisibilityAfterSpectrumAcquired = false;
                settings.Config.ColorMeterUnitConfig.IsMinimalisticView = false;
                settings.Config.ColorMeterUnitConfig.ZoneMarkUpFile = string.Empty;

                settings.Config.SpectrumsViewerUnitConfig.IsROIEnabled = false;
                // The default viewer ROI is 180 to 1080 with threshold 10, and is disabled.
                settings.Config.SpectrumsViewerUnitConfig.XMinROI = 180f;
                settings.Config.SpectrumsViewerUnitConfig.XMaxROI = 1080f;
                settings.Config.SpectrumsViewerUnitConfig.ThLevel = 10f;

                settings.Config.ElementsAnalysisConfig.IsElAnEnabled = false;
                // The default element analysis windows are 250 to 250.1 and 500 to 500.1, each 0.1
                // wide, with analysis disabled.
                settings.Config.ElementsAnalysisConfig.L1Start = 250f;
                settings.Config.ElementsAnalysisConfig.L1Stop = 250.1f;
                settings.Config.ElementsAnalysisConfig.L2Start = 500f;
                settings.Config.ElementsAnalysisConfig.L2Stop = 500.1f;

                // Default transmittance values are 50 and a limit of 5, with wavelengths 600 and
                // 700.
                settings.Config.TransmittanceConfig.TransmValue = 50f;
                settings.Config.TransmittanceConfig.TransmLimit = 5.00f;
                settings.Config.TransmittanceConfig.TransmWaveL = 600f;
                settings.Config.TransmittanceConfig.TransmWaveR = 700f;
                
                settings.Config.Lang = UILang.Eng;

                // Writing the defaults creates Settings.xml, so this branch runs only when the
                // file is absent.
                SaveAppSettingsFile(settings);
                return;
            }

            // No try/catch surrounds the reading below, so a malformed file or an unparsable value
            // throws out of this method to the caller.
            XmlTextReader tr = new XmlTextReader(SettingsFilePath);
            tr.WhitespaceHandling = WhitespaceHandling.None;

            XmlDocument xdoc = new XmlDocument();
            xdoc.Load(tr);

            // Root children are handled in two stages: a switch for RecentProjects and
            // ProjectType, then a chain of if blocks. A continue inside the switch moves to the
            // next root child and skips the if chain. Each if block also ends with continue, so
            // every element is handled at most once.
            foreach (XmlNode xn in xdoc.DocumentElement)
            {
                switch (xn.Name)
                {
                    #region Получение списка недавних проектов
                    case "RecentProjects":
                        {
                            // The list is created here, so an existing file without a
                            // RecentProjects element leaves the list as the new Config holds it.
                            settings.Config.RecentProjects = new List<string>();
                            foreach (XmlNode xn1 in xn)
                            {
                                // Each child's first attribute is taken as a path, whatever the
                                // child element is named.
                                settings.Config.RecentProjects.Add(xn1.Attributes[0].Value);
                            }
                            continue;
                        }
                    #endregion

                    #region Получение типа проекта

                    case "ProjectType":
                        {
                            // The integer is cast to SpectrumCaptureMode, matching the integer
                            // that SaveAppSettingsFile writes.
                            settings.Config.SpectrumCaptureMode = (SpectrumCaptureMode)int.Parse(xn.Attributes[0].Value, ci_en.NumberFormat);
                            continue;
                        }
                    #endregion
                }

                #region Настройки Обработки
                if (xn.Name == "PostProcessing")
                {
                    foreach (XmlNode xn1 in xn)
                    {
                        switch (xn1.Name)
                        {
                            #region Averaging
                            case "Averaging":
                                {
                                    foreach (XmlNode xn2 in xn1)
                                    {
                                        switch (xn2.Name)
                                        {
                                            case "Enabled":
                                                {
                                                    // bool.Parse accepts True and False in any letter
                                                    // case and throws on anything else. That throw ends
                                                    // the whole load, since nothing here catches it.
                                                    settings.Config.Averaging.IsEnabled = bool.Parse(xn2.Attributes[0].Value);
                                                    break;
                                                }
                                            case "AverageCount":
                                                {
                                                    // UInt16.Parse throws on values outside 0 to 65535,
                                                    // e.g. -1 or 70000.
                                                    settings.Config.Averaging.AverageCount = UInt16.Parse(xn2.Attributes[0].Value, ci_en.NumberFormat);
                                                    break;
                                                }
                                        }
                                    }
                                    break;
                                }
                            #endregion
                            #region Subtract Dark spectrum
                            case "SubtractDarkSpectrum":
                                {
                                    settings.Config.DarkSpectrum.IsSubtructed = bool.Parse(xn1.Attributes[0].Value);
                                    break;
                                }
                            case "DarkSpectrumMode":
                                {
                                    // Mode and period come from the first and second attributes by
                                    // position, matching the Param01 and Param02 order used on
                                    // save.
                                    settings.Config.DarkSpectrum.Mode = (DarkSpectrumMode)int.Parse(xn1.Attributes[0].Value, ci_en.NumberFormat);
                                    settings.Config.DarkSpectrum.AcquarePeriod = UInt16.Parse(xn1.Attributes[1].Value, ci_en.NumberFormat);
                                    break;
                                }
                            #endregion
                            #region Geom filter
                            case "DeleteNoiseGeometrically":
                                {
                                    settings.Config.Filtering.IsGeometricalFilterEnabled = bool.Parse(xn1.Attributes[0].Value);
                                    break;
                                }
                            #endregion
                            #region Spline
                            case "SplineFiltering":
                                {
                                    foreach (XmlNode xn2 in xn1)
                                    {
                                        switch (xn2.Name)
                                        {
                                            case "Enabled":
                                                {
                                                    settings.Config.Filtering.IsSplineFilterEnabled = bool.Parse(xn2.Attributes[0].Value);
                                                    break;
                                                }
                                            case "SplineFilterWeight":
                                                {
                                                    // Settings floats are parsed only with en-US, unlike
                                                    // the dot-or-comma choice used for project files.
                                                    // The settings writer always formats with en-US, so
                                                    // the two match.
                                                    settings.Config.Filtering.SplineFilterWeight = Single.Parse(xn2.Attributes[0].Value, ci_en.NumberFormat);
                                                    break;
                                                }
                                        }
                                    }
                                    break;
                                }
                            #endregion
                            #region Spectral compensation
                            case "SpectralCorrection":
                                {
                                    foreach (XmlNode xn2 in xn1)
                                    {
                                        switch (xn2.Name)
                                        {
                                            case "Enabled":
                                                {
                                                    settings.Config.SpectralCorrection.IsEnabled = bool.Parse(xn2.Attributes[0].Value);
                                                    break;
                                                }
                                            case "EtalonFileLocation":
                                                {
                                                    if (xn2.Attributes[0].Value == "")
                                                    {
                                                        settings.Config.SpectralCorrection.FilePathEtalon = string.Empty;
                                                    }
                                                    else
                                                    {
                                                        settings.Config.SpectralCorrection.FilePathEtalon = xn2.Attributes[0].Value;
                                                    }
                                                    break;
                                                }
                                            case "RealFileLocation":
                                                {
                                                    if (xn2.Attributes[0].Value == "")
                                                    {
                                                        settings.Config.SpectralCorrection.FilePathReal = string.Empty;
                                                    }
                                                    else
                                                    {
                                                        settings.Config.SpectralCorrection.FilePathReal = xn2.Attributes[0].Value;
                                                    }
                                                    break;
                                                }
                                        }
                                    }
                                    break;
                                }
                            #endregion
                            #region Cutoff filter
                            case "CutSpectrum":
                                {
                                    foreach (XmlNode xn2 in xn1)
                                    {
                                        switch (xn2.Name)
                                        {
                                            case "Enabled":
                                                {
                                                    // The cut-off flag and level come from the
                                                    // CutSpectrum block.
                                                    settings.Config.Filtering.IsCutOffFilterEnabled = bool.Parse(xn2.Attributes[0].Value);
                                                    break;
                                                }
                                            case "CutLevel":
                                                {
                                                    settings.Config.Filtering.CutLevel = Single.Parse(xn2.Attributes[0].Value, ci_en.NumberFormat);
                                                    break;
                                                }
                                        }
                                    }
                                    break;

                                }
                            #endregion
                            #region ElementsAnalysis
                            case "ElementAnalysis":
                                {
                                    foreach (XmlNode xn2 in xn1)
                                    {
                                        switch (xn2.Name)
                                        {
                                            case "Enabled":
                                                {
                                                    // Element analysis limits are read by element name,
                                                    // so the order of Len1Start to Len2Stop inside
                                                    // ElementAnalysis does not matter.
                                                    settings.Config.ElementsAnalysisConfig.IsElAnEnabled = bool.Parse(xn2.Attributes[0].Value);
                                                    break;
                                                }
                                            case "Len1Start":
                                                {
                                                    settings.Config.ElementsAnalysisConfig.L1Start = Single.Parse(xn2.Attributes[0].Value, ci_en.NumberFormat);
                                                    break;
                                                }
                                            case "Len1Stop":
                                                {
                                                    settings.Config.ElementsAnalysisConfig.L1Stop = Single.Parse(xn2.Attributes[0].Value, ci_en.NumberFormat);
                                                    break;
                                                }
                                            case "Len2Start":
                                                {
                                                    settings.Config.ElementsAnalysisConfig.L2Start = Single.Parse(xn2.Attributes[0].Value, ci_en.NumberFormat);
                                                    break;
                                                }
                                            case "Len2Stop":
                                                {
                                                    settings.Config.ElementsAnalysisConfig.L2Stop = Single.Parse(xn2.Attributes[0].Value, ci_en.NumberFormat);
                                                    break;
                                                }
                                        }
                                    }
                                    break;
                                }
                            #endregion
                            #region Transmittance
                            case "Transmittance":
                                {
                                    foreach (XmlNode xn2 in xn1)
                                    {
                                        switch (xn2.Name)
                                        {
                                            case "TrVal":
                                                {
                                                    // Each transmittance value is parsed with en-US from
                                                    // its short element name.
                                                    settings.Config.TransmittanceConfig.TransmValue = Single.Parse(xn2.Attributes[0].Value, ci_en.NumberFormat);
                                                    break;
                                                }
                                            case "TrLim":
                                                {
                                                    settings.Config.TransmittanceConfig.TransmLimit = Single.Parse(xn2.Attributes[0].Value, ci_en.NumberFormat);
                                                    break;
                                                }
                                            case "TrWL":
                                                {
                                                    settings.Config.TransmittanceConfig.TransmWaveL = Single.Parse(xn2.Attributes[0].Value, ci_en.NumberFormat);
                                                    break;
                                                }
                                            case "TrWR":
                                                {
                                                    settings.Config.TransmittanceConfig.TransmWaveR = Single.Parse(xn2.Attributes[0].Value, ci_en.NumberFormat);
                                                    break;
                                                }
                                        }
                                    }
                                    break;
                                }
                            #endregion
                        }
                    }
                    // This continue ends the handling of PostProcessing and skips the remaining if
                    // blocks for this element.
                    continue;
                }
                #endregion
                #region Bsae Sensitivities
                if( xn.Name == "BaseSensitivities")
                {
                    foreach(XmlNode xn1 in xn)
                    {
                        switch(xn1.Name)
                        {
                            case "Value01":
                            {
                                // Each base sensitivity is matched by its element name and parsed
                                // with en-US.
                                settings.Config.Sensitivities.Value01 = Single.Parse(xn1.Attributes[0].Value, ci_en.NumberFormat);
                                break;
                            }
                            case "Value02":
                            {
                                settings.Config.Sensitivities.Value02 = Single.Parse(xn1.Attributes[0].Value, ci_en.NumberFormat);
                                break;
                            }
                            case "Value03":
                            {
                                settings.Config.Sensitivities.Value03 = Single.Parse(xn1.Attributes[0].Value, ci_en.NumberFormat);
                                break;
                            }
                            case "Value04":
                            {
                                settings.Config.Sensitivities.Value04 = Single.Parse(xn1.Attributes[0].Value, ci_en.NumberFormat);
                                break;
                            }
                            case "Value05":
                            {
                                settings.Config.Sensitivities.Value05 = Single.Parse(xn1.Attributes[0].Value, ci_en.NumberFormat);
                                break;
                            }
                        }
                    }
                    // This continue skips the UnitsState and Language checks for
                    // BaseSensitivities.
                    continue;
                }
                #endregion
                #region UnitState
                if( xn.Name == "UnitsState")
                {
                    foreach(XmlNode xn1 in xn)
                    {
                        switch(xn1.Name)
                        {
                            #region ColorMeter
                            case "ColorMeter":
                                {
                                    foreach (XmlNode xn2 in xn1)
                                    {
                                        switch (xn2.Name)
                                        {
                                            case "VisibilityAfterSpectrumAcquired":
                                                {
                                                    // ColorMeter flags are parsed with bool.Parse, and
                                                    // the markup file path is taken as stored.
                                                    settings.Config.ColorMeterUnitConfig.VisibilityAfterSpectrumAcquired = bool.Parse(xn2.Attributes[0].Value);
                                                    break;
                                                }
                                            case "MinimalisticView":
                                                {
                                                    settings.Config.ColorMeterUnitConfig.IsMinimalisticView = bool.Parse(xn2.Attributes[0].Value);
                                                    break;
                                                }
                                            case "ZoneMarkUpFile":
                                                {
                                                    if (xn2.Attributes[0].Value == "")
                                                    {
                                                        settings.Config.ColorMeterUnitConfig.ZoneMarkUpFile = string.Empty;
                                                    }
                                                    else
                                                    {
                                                        settings.Config.ColorMeterUnitConfig.ZoneMarkUpFile = xn2.Attributes[0].Value;
                                                    }
                                                    break;
                                                }
                                        }
                                    }
                                    break;
                                }
                            #endregion
                            #region SpectrumViewer
                            case "SpectrumsViewer":
                                {
                                    foreach (XmlNode xn2 in xn1)
                                    {
                                        switch (xn2.Name)
                                        {
                                            case "IsROIEnabled":
                                                {
                                                    settings.Config.SpectrumsViewerUnitConfig.IsROIEnabled = bool.Parse(xn2.Attributes[0].Value);
                                                    break;
                                                }
                                            case "XMinROI":
                                                {
                                                    // ROI bounds and threshold are parsed with en-US,
                                                    // matching how SaveAppSettingsFile formats them.
                                                    settings.Config.SpectrumsViewerUnitConfig.XMinROI = float.Parse(xn2.Attributes[0].Value, ci_en.NumberFormat);
                                                    break;
                                                }
                                            case "XMaxROI":
                                                {
                                                    settings.Config.SpectrumsViewerUnitConfig.XMaxROI = float.Parse(xn2.Attributes[0].Value, ci_en.NumberFormat);
                                                    break;
                                                }
                                            case "ThLevel":
                                                {
                                                    settings.Config.SpectrumsViewerUnitConfig.ThLevel = float.Parse(xn2.Attributes[0].Value, ci_en.NumberFormat);
                                                    break;
                                                }
                                        }
                                    }
                                    break;
                                }
                            #endregion
                        }
                    }
                    continue;
                }
                #endregion
                #region Language
                if (xn.Name == "Language")
                {
                    // Cast to UILang from the integer written on save; a new settings file stores
                    // Eng.
                    settings.Config.Lang = (UILang)int.Parse(xn.Attributes[0].Value, ci_en.NumberFormat);
                    continue;
                }
                #endregion
            }
            // The reader is closed only when the whole file has been read without an exception.
            tr.Close();
        }
        /// <summary>
        /// Writes one line per point of RealSpectrum as wavelength, tab, intensity. Any exception
        /// is caught and dropped, so a failed export gives no sign to the caller and may leave a
        /// partly written file.
        /// </summary>
        public void ExportToTXT(string path, Spectrum s)//Экспорт спектра в формате TXT
        {
            try
            {
                // FileMode.Create overwrites an existing file or makes a new one.
                FileStream fs = new FileStream(path, FileMode.Create, FileAccess.Write);
                StreamWriter sw = new StreamWriter(fs);
                {
                    for (int i = 0; i < s.RealSpectrum.Length; i++)
                    {
                        // The wavelength comes from the index as 180 plus index tenths: index 0
                        // gives 180 and index 25 gives 182.5. string.Format uses the current
                        // culture, so the decimal mark may be a comma.
                        string str = string.Format("{0}\t{1}", i / 10.0f + 180, s.RealSpectrum[i]);
                        // The last point is written without a line break, so the file does not end
                        // with an empty line.
                        if (i == s.RealSpectrum.Length - 1)
                            sw.Write(str);
                        else
                            sw.WriteLine(str);
                    }
                }
                sw.Flush();
                sw.Close();
            }
            catch(Exception)
            {
            }
        }
        /// <summary>
        /// Writes VirtualSpectrum with the pixel index in place of a wavelength. Each value is
        /// shown as a percentage of 65535, so 65535 gives 100 and 13107 gives 20. Errors are caught
        /// and dropped as in ExportToTXT.
        /// </summary>
        public void ExportToTXT_Pixel(string path, Spectrum s)
        {
            try
            {
                FileStream fs = new FileStream(path, FileMode.Create, FileAccess.Write);
                StreamWriter sw = new StreamWriter(fs);
                {
                    for (int i = 0; i < s.VirtualSpectrum.Length; i++)
                    {
                        // The division is done in float, so values between steps of 65535 give
                        // fractional percentages; numbers use the current culture.
                        string str = string.Format("{0}\t{1}", i, 100.0f * s.VirtualSpectrum[i] / 65535f);
                        if (i == s.VirtualSpectrum.Length - 1)
                            sw.Write(str);
                        else
                            sw.WriteLine(str);
                    }
                }
                sw.Flush();
                sw.Close();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Turns a text file of wavelength and value pairs into an array on the RealSpectrum grid
        /// of 0.1 steps from 180. Points between two listed wavelengths are filled by straight-line
        /// interpolation, while points before the first and after the last listed wavelength stay
        /// 0. If the first line has neither a space nor a tab, or its wavelength is outside 180 to
        /// 1100, the result is all zero.
        /// </summary>
        public float[] ConvertLampTXTtoRealSpectrum(string path)
        {
            // The array length is fixed by Spectrum.RealPoints, however many lines the file has.
            float[] SpectralResults = new float[Spectrum.RealPoints];

            string s = string.Empty;
            // The reader is opened before the try, so a missing or unreadable file throws to the
            // caller instead of giving an all-zero array.
            StreamReader sr = new StreamReader(path);
            try
            {
                s = sr.ReadLine();
                // The separator is found once from the first line and used for every later line. A
                // line with both a space and a tab is split on the tab, because that split runs
                // second and overwrites the values.
                bool spaceSeparated = s.Contains(' ');
                bool tabSeparated = s.Contains('\t');
            
                for (int j = 0; j < Spectrum.RealPoints; j++)
                {
                    SpectralResults[j] = 0;
                }

                // Without a separator the first line cannot be split into a pair, so the
                // zero-filled array is returned at once.
                if (!spaceSeparated && !tabSeparated)
                {
                    sr.Close();
                    return SpectralResults;
                }

                float x1 = 0;
                float y1 = 0;
                float x2 = 0;
                float y2 = 0;

                if (spaceSeparated)
                {
                    // float.Parse without a culture uses the current culture, so the file's
                    // decimal mark has to match the machine's.
                    x1 = float.Parse(s.Split(' ')[0]);
                    y1 = float.Parse(s.Split(' ')[1]);
                }

                if (tabSeparated)
                {
                    x1 = float.Parse(s.Split('\t')[0]);
                    y1 = float.Parse(s.Split('\t')[1]);
                }

                // Points are read only when the first wavelength lies within 180 to 1100;
                // otherwise the loop is skipped and the array stays zero.
                if ((x1 >= 180) && (x1 <= 1100))
                {
                    // Reads line by line until the end of the stream, each line closing one
                    // segment started by the previous point.
                    while (sr.Peek() >= 0) // Проверим считались ли данные до конца (дальше 9000 не считаем, потому что больше нам не надо)
                    {
                        s = sr.ReadLine();

                        if (spaceSeparated)
                        {
                            x2 = float.Parse(s.Split(' ')[0]);
                            y2 = float.Parse(s.Split(' ')[1]);
                        }

                        if (tabSeparated)
                        {
                            x2 = float.Parse(s.Split('\t')[0]);
                            y2 = float.Parse(s.Split('\t')[1]);
                        }

                        // Wavelengths map to indexes by (x - 180) * 10, truncated toward zero. For
                        // example, 200 gives 200 and 200.5 gives 205.
                        int j = (int)((x1 - 180.0) * 10.0);
                        int i = (int)((x2 - 180.0) * 10.0);

                        // Stops once the next point's index goes past RealPoints. An index equal
                        // to RealPoints is still allowed, because the fill loop below stops before
                        // it.
                        if (i > Spectrum.RealPoints)
                            break;

                        // Each segment fills indexes j up to but not including i along the line
                        // through both points. For (200, 10) then (200.5, 20): j is 200, i is 205,
                        // the slope is 20, and index 202, at 200.2, gets 10 + 20 * 0.2 = 14. Equal
                        // wavelengths make i equal j, so nothing is filled.
                        float slope = (y2 - y1) / (x2 - x1);
                        for (int k = j; k < i; k++)
                            SpectralResults[k] = y1 + slope * (k / 10.0f + 180.0f - x1);

                        // The current point becomes the start of the next segment, so each line is
                        // parsed only once.
                        x1 = x2;
                        y1 = y2;
                    }
                }

                sr.Close();
                return SpectralResults;
            }
            catch (Exception)
            {
                sr.Close();
                // On any failure after opening, the reader is closed and a new all-zero array is
                // returned, dropping any points already filled.
                return new float[Spectrum.RealPoints];
            }
        }
    }
}
