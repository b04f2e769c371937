/*
 * Loads the per-user settings from a configuration file in the roaming application-data folder,
 * creating the folders and a bare file first if the file is missing. Each named section is taken
 * from that file when present, or else built with built-in defaults and registered. The public
 * fields are therefore the live section objects. Callers change their properties and then call
 * Save to write them back. ResetDefault swaps every field for a fresh section object. The
 * ConfigurationSection subclasses below map typed properties onto the stored attributes, and
 * several getters fall back to a fixed value when the read fails.
 */
using System;
using System.Configuration;
using System.Globalization;
using System.Drawing;
using System.IO;

namespace iwb
{
    public class Setting
    {
        /// <summary>
        /// The opened file; every section field is registered in it, so Save writes whatever
        /// changes were made through those fields.
        /// </summary>
        System.Configuration.Configuration config;
        public ColorSizeSection color1;
        public ColorSizeSection color2;
        public CustomColorSection custom_color1;
        public CustomColorSection custom_color2;
        public ColorSizeSection eraser;
        public ColorSizeSection eraser_transparent;
        public ColorSizeSection shape;       
        public LanguageSection language;
        public AudioSelectionSection audio_selection_index;

        public Setting()
        {
            // Fixed location under the roaming application-data folder; both folder levels are
            // created below if missing.
            string appfile = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData) + "\\DORMETRO\\IS-01\\Annotator.config";
            if (System.IO.File.Exists(appfile) == false)
            {
                String StrPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData);
                StrPath += "\\DORMETRO";
                if (!Directory.Exists(StrPath))
                    Directory.CreateDirectory(StrPath);
                StrPath += "\\IS-01";
                if (!Directory.Exists(StrPath))
                    Directory.CreateDirectory(StrPath);

                // A minimal empty configuration element, so OpenMappedExeConfiguration has a valid
                // file to parse on first run.
                string[] lines ={ "<?xml version=\"1.0\" encoding=\"utf-8\" ?>", "<configuration>", "</configuration>" };
                File.WriteAllLines(appfile, lines);
            }

            ExeConfigurationFileMap configFileMap = new ExeConfigurationFileMap();
            configFileMap.ExeConfigFilename = appfile;

            config = System.Configuration.ConfigurationManager.OpenMappedExeConfiguration(configFileMap, ConfigurationUserLevel.None);
            // The same pattern repeats for every section: reuse the stored one or create, fill and
            // register a default, so each field is always non-null after construction.
            if (config.Sections["color1"] == null)
            {
                color1 = new ColorSizeSection();
                color1.PenWidth = 3;
                color1.Color = Color.Red;
                color1.HandWritingStyle = false;
                config.Sections.Add("color1", color1);
            }
            else color1 = (ColorSizeSection)config.Sections["color1"];
            
            if (config.Sections["color2"] == null)
            {
                color2 = new ColorSizeSection();
                color2.PenWidth = 3;
                color2.Color = Color.FromArgb(118, 185, 0);
                color2.HandWritingStyle = false;
                config.Sections.Add("color2", color2);
            }
            else color2 = (ColorSizeSection)config.Sections["color2"];  

            if (config.Sections["eraser"] == null)
            {
                eraser = new ColorSizeSection();
                eraser.PenWidth = 20;
                eraser.Color = Color.FromArgb(1, 1, 1);
                config.Sections.Add("eraser", eraser);
            }
            else eraser = (ColorSizeSection)config.Sections["eraser"];

            if (config.Sections["eraser_transparent"] == null)
            {
                eraser_transparent = new ColorSizeSection();
                eraser_transparent.PenWidth = 20;
                eraser_transparent.Color = Color.FromArgb(0, Color.Transparent);
                config.Sections.Add("eraser_transparent", eraser_transparent);
            }
            else eraser_transparent = (ColorSizeSection)config.Sections["eraser_transparent"];

            if (config.Sections["shape"] == null)
            {
                shape = new ColorSizeSection();
                shape.PenWidth = 3;
                shape.Color = Color.FromArgb(255, 230, 0);
                shape.DrawShape = DRAWING_MODE.LINE;
                config.Sections.Add("shape", shape);
            }
            else
            {
                shape = (ColorSizeSection)config.Sections["shape"];
                // Only line and the six rectangle, circle and triangle shapes (outline or filled)
                // are accepted; any other stored mode, such as PEN, is replaced by LINE.
                if (shape.DrawShape != DRAWING_MODE.LINE && shape.DrawShape != DRAWING_MODE.RECTANGLE && shape.DrawShape != DRAWING_MODE.CIRCLE
                     && shape.DrawShape != DRAWING_MODE.TRIANGLE && shape.DrawShape != DRAWING_MODE.FILL_RECTANGLE && shape.DrawShape != DRAWING_MODE.FILL_CIRCLE && shape.DrawShape != DRAWING_MODE.FILL_TRIANGLE)
                    shape.DrawShape = DRAWING_MODE.LINE;
            }
                        
            if (config.Sections["language"] == null)
            {
                language = new LanguageSection();
                language.Lang = "en";
                config.Sections.Add("language", language);
            }
            else language = (LanguageSection)config.Sections["language"];

            if (config.Sections["custom_color1"] == null)
            {
                custom_color1 = new CustomColorSection();
                custom_color1.Color = Color.FromArgb(137, 174, 123);
                config.Sections.Add("custom_color1", custom_color1);
            }
            else custom_color1 = (CustomColorSection)config.Sections["custom_color1"];

            if (config.Sections["custom_color2"] == null)
            {
                custom_color2 = new CustomColorSection();
                custom_color2.Color = Color.FromArgb(107, 147, 183);
                config.Sections.Add("custom_color2", custom_color2);
            }
            else custom_color2 = (CustomColorSection)config.Sections["custom_color2"];

            if (config.Sections["audio_selection_index"] == null)
            {
                audio_selection_index = new AudioSelectionSection();
                audio_selection_index.MyAudioSelect = 0;
                config.Sections.Add("audio_selection_index", audio_selection_index);
            }
            else audio_selection_index = (AudioSelectionSection)config.Sections["audio_selection_index"];
            
            // Full mode writes every property, including values equal to their defaults, so a
            // first run leaves a complete file on disk.
            config.Save(ConfigurationSaveMode.Full);
        }

        /// <summary>
        /// Rebuilds every section from its own constructor rather than from the values the Setting
        /// constructor chooses. For example, color1 becomes White with width 5 instead of Red with
        /// width 3. The public fields are replaced, so section references obtained earlier are no
        /// longer part of what Save writes.
        /// </summary>
        public void ResetDefault()
        {
            config.Sections.Clear();
            color1 = new ColorSizeSection();
            config.Sections.Add("color1", color1);
            color2 = new ColorSizeSection();
            config.Sections.Add("color2", color2);
            eraser = new ColorSizeSection();
            config.Sections.Add("eraser", eraser);
            eraser_transparent = new ColorSizeSection();
            config.Sections.Add("eraser_transparent", eraser_transparent);
            shape = new ColorSizeSection();
            config.Sections.Add("shape", shape);
            language = new LanguageSection();
            config.Sections.Add("language", language);
            custom_color1 = new CustomColorSection();
            config.Sections.Add("custom_color1", custom_color1);
            custom_color2 = new CustomColorSection();
            config.Sections.Add("custom_color2", custom_color2);
            audio_selection_index = new AudioSelectionSection();
            config.Sections.Add("audio_selection_index", audio_selection_index);
            Save();
        }

        public void Save()
        {
            config.Save(ConfigurationSaveMode.Full);
        }
    }

    public sealed class ColorSizeSection : ConfigurationSection
    {
        /// <summary>
        /// Starting values for a new section; the Setting constructor overwrites some of them for
        /// each named section.
        /// </summary>
        public ColorSizeSection()
        {
            Color = Color.White;
            PenWidth = 5;
            DrawShape = DRAWING_MODE.PEN;
            HandWritingStyle = false;
        }

        [ConfigurationProperty("Color", DefaultValue = "Red")]
        public Color Color
        {
            get
            {
                // If the stored attribute cannot be read as a Color, the getter returns Red
                // instead of throwing.
                try
                {
                    return (Color)this["Color"];
                }
                catch (Exception e)
                {
                	return Color.Red;
                }
                
            }
            set
            {
                this["Color"] = value;
            }
        }

        [ConfigurationProperty("PenWidth", DefaultValue = "5")]
        public int PenWidth
        {
            get
            {
                // Falls back to 5 when the stored width cannot be read as an int.
                try
                {
                    return (int)this["PenWidth"];
                }
                catch (Exception e)
                {
                    return 5;
                }
               
            }
            set
            {
                this["PenWidth"] = value;
            }
        }

        [ConfigurationProperty("DrawShape", DefaultValue = "PEN")]
        public DRAWING_MODE DrawShape
        {
            get
            {
                return (DRAWING_MODE)this["DrawShape"];
            }
            set
            {
                this["DrawShape"] = value;
            }
        }

        [ConfigurationProperty("HandWritingStyle", DefaultValue = false)]
        public bool HandWritingStyle
        {
            get
            {
                // Falls back to false when the stored flag cannot be read.
                try
                {
                    return (bool)this["HandWritingStyle"];
                }
                catch (Exception e)
                {
                    return false;
                }
            }
            set
            {
                this["HandWritingStyle"] = value;
            }
        }
    }

    public sealed class CustomColorSection : ConfigurationSection
    {
        public CustomColorSection()
        {
            // Gives a new section a fixed colour, which custom_color2 then overrides with its own
            // value in the Setting constructor.
            Color = Color.FromArgb(137, 174, 123);
        }

        [ConfigurationProperty("Color", DefaultValue = "Red")]
        public Color Color
        {
            get
            {
                try
                {
                    return (Color)this["Color"];
                }
                catch (Exception e)
                {
                    return Color.Red;
                }
            }
            set
            {
                this["Color"] = value;
            }
        }
    }

    public sealed class FontSection : ConfigurationSection
    {
        public FontSection()
        {
        }

        [ConfigurationProperty("Font", DefaultValue = "Arial")]
        public string Font
        {
            get
            {
                return (string)this["Font"];
            }
            set
            {
                this["Font"] = value;
            }
        }

        [ConfigurationProperty("Size", DefaultValue = "12")]
        public int Size
        {
            get
            {
                return (int)this["Size"];
            }
            set
            {
                this["Size"] = value;
            }
        }

        public FontFamily GetFont()
        {
            // The FontFamily constructor throws ArgumentException if no installed family has the
            // stored name.
            return new FontFamily(this.Font);
        }

        public void SetFont(FontFamily font)
        {
            // Only the family name is stored, and Size is kept separately.
            this.Font = font.Name;
        }
    }

    public sealed class SaveSection : ConfigurationSection
    {
        public SaveSection()
        {
            // New sections start in the user's documents folder.
            Path = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
        }

        [ConfigurationProperty("Path", DefaultValue = "")]
        public string Path
        {
            get
            {
                return (string)this["Path"];
            }
            set
            {
                this["Path"] = value;
            }
        }

        [ConfigurationProperty("Filename", DefaultValue = "capture.jpg")]
        public string Filename
        {
            get
            {
                return (string)this["Filename"];
            }
            set
            {
                this["Filename"] = value;
            }
        }

        [ConfigurationProperty("LastDirectoryName", DefaultValue = "DORMETRO_Default")]
        public string LastDirectoryName
        {
            // Read-only here, so the value comes from the file or from the attribute default.
            get
            {
                return (string)this["LastDirectoryName"];
            }
        }

        [ConfigurationProperty("SavingType", DefaultValue = "0")]
        public int SavingType
        {
            get
            {
                return (int)this["SavingType"];
            }
            set
            {
                this["SavingType"] = value;
            }
        }

        [ConfigurationProperty("SavingPreString", DefaultValue = "")]
        public string SavingPreString
        {
            get
            {
                return (string)this["SavingPreString"];
            }
            set
            {
                this["SavingPreString"] = value;
            }
        }
    }

    public sealed class WebcamSection : ConfigurationSection
    {
        public WebcamSection()
        {
        }

        [ConfigurationProperty("Exposure", DefaultValue = "5")]
        public int Exposure
        {
            get
            {
                return (int)this["Exposure"];
            }
            set
            {
                this["Exposure"] = value;
            }
        }

        [ConfigurationProperty("Width", DefaultValue = "640")]
        public int Width
        {
            get
            {
                return (int)this["Width"];
            }
            set
            {
                this["Width"] = value;
            }
        }

        [ConfigurationProperty("Height", DefaultValue = "480")]
        public int Height
        {
            get
            {
                return (int)this["Height"];
            }
            set
            {
                this["Height"] = value;
            }
        }

        [ConfigurationProperty("Zoom", DefaultValue = "1")]
        public int Zoom
        {
            get
            {
                return (int)this["Zoom"];
            }
            set
            {
                this["Zoom"] = value;
            }
        }

        [ConfigurationProperty("Flip", DefaultValue = "0")]
        public int Flip
        {
            get
            {
                return (int)this["Flip"];
            }
            set
            {
                this["Flip"] = value;
            }
        }
    }

    public sealed class LanguageSection : ConfigurationSection
    {
        public LanguageSection()
        {
        }

        [ConfigurationProperty("Lang", DefaultValue = "en")]
        public string Lang
        {
            get
            {
                // An empty stored value means "follow the system", so the installed UI language is
                // used, such as "de" for German. Chinese is mapped to "zh-tw". The fallback is not
                // written back, so the file keeps the empty value.
                string value = this["Lang"].ToString();
                if (value == string.Empty)
                {
                    value = CultureInfo.InstalledUICulture.TwoLetterISOLanguageName;
                    if (value.CompareTo("zh") == 0)
                        value = "zh-tw";
                }
                return value;
            }
            set
            {
                this["Lang"] = value;
            }
        }
    }

    public sealed class AudioSelectionSection : ConfigurationSection
    {
        public AudioSelectionSection()
        {
        }

        [ConfigurationProperty("MyAudioSelect", DefaultValue = 0)]                
        public int MyAudioSelect
        {
            get
            {
                // Index of the chosen audio entry, with 0 for a new section.
                return (int)this["MyAudioSelect"];
                
            }
            set
            {
                this["MyAudioSelect"] = value;
            }
        }
    }
}
