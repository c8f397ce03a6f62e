/*
 * Tests that every language table has the English keys, that the language menu rewrites the
 * window's texts, and that the Advanced menu can open at the cursor. The tables are read through
 * reflection on LangTable's non-public static fields. Every test first starts the English table,
 * since LangTable's static state carries over between tests.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace MessengerFlashReviver.Tests
{
    // LangTable is static: its tests share one class, so they never run at once.
    public class LangTableTests
    {
        [Fact]
        public void EveryTableHoldsTheEnglishKeys()
        {
            LangTable.Start("eng");
            // Each table's keys are sorted, so comparing two lists compares their key sets
            // regardless of order.
            var tables = typeof(LangTable).GetFields(BindingFlags.NonPublic | BindingFlags.Static)
                .Where(f => f.FieldType == typeof(Dictionary<string, string>))
                .ToDictionary(f => f.Name, f => ((Dictionary<string, string>)f.GetValue(null)).Keys.OrderBy(k => k).ToList());
            // Eight tables are expected, one for each entry in frmMain's languages.
            Assert.Equal(8, tables.Count);
            Assert.NotEmpty(tables["en_lang"]);
            // en_lang is compared with itself too, which passes trivially.
            foreach (var table in tables.Values)
                Assert.Equal(tables["en_lang"], table);
        }

        [Fact]
        public void LanguageMenuChangesTheWindowsTexts()
        {
            LangTable.Start("eng");
            try
            {
                using (frmMain form = new frmMain("None"))
                {
                    MenuButton advanced = form.Controls.OfType<MenuButton>().Single();
                    // Index 3 is the language item, from the designer's AddRange order.
                    MenuItem language = advanced.Menu.MenuItems[3];
                    Assert.Equal("Ad&vanced", advanced.Text);

                    // Clicking runs the constructor's lambda, which restarts the table with "spa"
                    // and calls SetTexts.
                    language.MenuItems.Cast<MenuItem>().Single(m => m.Text == "Español").PerformClick();

                    Assert.Equal("spa", LangTable.Locale);
                    Assert.Equal(LangTable.GS("BTN_ADVANCED"), advanced.Text);
                    // This catches a table whose entry just repeats the English text.
                    Assert.NotEqual("Ad&vanced", advanced.Text);
                    Assert.Equal(LangTable.GS("MNU_LANGUAGE"), language.Text);
                }
            }
            finally
            {
                // English is restored even when an assertion fails, so later tests start from it.
                LangTable.Start("eng");
            }
        }

        [Fact]
        public void AdvancedMenuOpensAtTheCursorWhenAskedTo()
        {
            LangTable.Start("eng");
            using (frmMain form = new frmMain("None"))
            {
                MenuButton advanced = form.Controls.OfType<MenuButton>().Single();
                advanced.ShowMenuUnderCursor = true;
                Point cursor = Point.Empty, shown = Point.Empty;
                form.Shown += (sender, e) =>
                {
                    // The cursor is placed 20,5 inside the button before the click, and that point
                    // is what the menu should match.
                    cursor = Cursor.Position = advanced.PointToScreen(new Point(20, 5));
                    // This is the Windows Forms timer, so it ticks inside the loop that Show runs
                    // while the menu is open.
                    Timer timer = new Timer { Interval = 200 };
                    timer.Tick += (tsender, te) =>
                    {
                        // Mono keeps the open menu's window in Menu.Wnd; hiding it ends Show's loop.
                        timer.Stop();
                        Control window = (Control)typeof(Menu).GetField("Wnd", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(advanced.Menu);
                        shown = window.Location;
                        window.Hide();
                    };
                    timer.Start();
                    // PerformClick returns only once the timer has hidden the menu. Closing the
                    // form then ends Application.Run.
                    advanced.PerformClick();
                    form.Close();
                };
                // A message loop is needed for Shown and the timer to fire at all.
                Application.Run(form);
                Assert.Equal(cursor, shown);
            }
        }
    }
}
