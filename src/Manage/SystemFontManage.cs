/*
 * Builds a sorted list of installed font families for a combo box on a background task that the
 * constructor starts, and caches the result. GetSystemFont blocks until that task signals
 * completion, then returns the cached list. A family is dropped when its name is in a fixed
 * exclusion list, when it has no glyph typeface, when it is a symbol font, or when a 12-size
 * sample renders wider than 500. Failures are logged, and whatever list was gathered by then is
 * kept.
 */
using MovieMaker.DataCache.Interfaces;
using MovieMaker.LogFactory;
using MovieMaker.LogFactory.ITF;
using MovieMaker.Models.CustomerListBoxModel;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows;
using System.Windows.Media;

namespace MovieMaker.DataCache.Manage
{
	internal class SystemFontManage : ISystemFont
    {
        /// <summary>
        /// Assigned once by the background task, before the event is set, so a caller that has
        /// waited sees the finished list.
        /// </summary>
        private IList<CoustomerComboBoxItem> _SystemFonts;
        /// <summary>
        /// Becomes null after the first GetSystemFont call, which tells later calls to skip
        /// waiting.
        /// </summary>
        private System.Threading.ManualResetEventSlim _ResetSlim;
        private readonly object _ResetLock = new object();
        private ILog _logger;
        public SystemFontManage(ILog logger) {
            _logger = logger;
            _ResetSlim = new System.Threading.ManualResetEventSlim(false);

            // The list is assigned before Set is called, so waking from Wait means loading is
            // complete.
            System.Threading.Tasks.Task.Run(() => {
                _SystemFonts = LoadFont();
                _ResetSlim.Set();
            });
        }

        public IList<CoustomerComboBoxItem> GetSystemFont()
        {
            // The first caller blocks until loading ends, then disposes the event; later calls
            // return the list directly. The lock keeps two first calls at once off a disposed event.
            lock (_ResetLock) {
                if (_ResetSlim != null) {
                    _ResetSlim.Wait();
                    _ResetSlim.Dispose();
                    _ResetSlim = null;
                }
            }
            return _SystemFonts;
        }

        private List<CoustomerComboBoxItem> LoadFont()
        {
            var systemFonts = new List<CoustomerComboBoxItem>();
            try {
                List<string> noSupportFonts = GetNoSupportFonts();
                var sample = "helloworld";
                foreach (var fontFamily in Fonts.SystemFontFamilies) {
                    // Names are trimmed and then matched exactly and case-sensitively against the
                    // exclusion list.
                    if (!string.IsNullOrWhiteSpace(fontFamily.Source) && noSupportFonts.Exists(t => t == fontFamily.Source.Trim()) == false) {
                        Typeface typeface = new Typeface(fontFamily.Source);
                        GlyphTypeface glyphTypeface = null;

                        try {
                            // A family with no glyph typeface, or one flagged as a symbol font, is
                            // skipped.
                            if (typeface.TryGetGlyphTypeface(out glyphTypeface) == false ||
                            glyphTypeface == null ||
                            glyphTypeface.Symbol) {
                                continue;
                            }
                        }
                        catch (Exception err) {
                            // A failure on one family is logged, and loading goes on with the next
                            // family.
                            _logger?.Log(LogType.Fatal, "SystemFontManage  TryGetGlyphTypeface " + fontFamily.Source + " fail." + err.Message, err);
                            continue;
                        }

                        var text = new FormattedText(sample,
                                                        CultureInfo.InvariantCulture,
                                                        FlowDirection.LeftToRight,
                                                        typeface,
                                                        12,
                                                        Brushes.Black);
                        // Families whose sample text is wider than 500 device-independent units at
                        // size 12 are left out.
                        if (text.Width <= 500) {
                            // The trimmed source name is passed as both constructor arguments.
                            systemFonts.Add(new CoustomerComboBoxItem(fontFamily.Source.Trim(), fontFamily.Source.Trim()));
                        }
                    }
                };
                // Sorting runs only if the whole loop finishes.
                systemFonts.Sort((item1, item2) => item1.DisplayValue.CompareTo(item2.DisplayValue));
            }
            catch (Exception err) {
                // An error outside the per-family check stops loading, and the partly filled list
                // is returned, possibly unsorted.
                _logger?.Log(LogType.Fatal, "SystemFontManage LoadFont  fail." + err.Message, err);
            }
            return systemFonts;
        }

        /// <summary>
        /// Builds a new list on each call, and these names are excluded before any glyph check.
        /// </summary>
        private List<string> GetNoSupportFonts()
        {
            return new List<string>() {
                                                                         "Bookshelf Symbol 7",
                                                                         "HoloLens MDL2 Assets",
                                                                         "Marlett",
                                                                         "MS Outlook",
                                                                         "MS Reference Specialty",
                                                                         "MT Extra",
                                                                         "Segoe MDL2 Assets",
                                                                         "TeamViewer15",
                                                                         "Webdings",
                                                                         "Wingdings",
                                                                         "Wingdings 2",
                                                                         "Wingdings 3",
                                                                        "NumberOnly"
                                                                     };
        }
    }
}
