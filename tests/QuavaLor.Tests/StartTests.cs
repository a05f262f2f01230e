/*
 * Checks that the main window builds with its menu tree and background image. It then runs the
 * About handler through Ui.Answer, which closes the message box with OK and returns its text, and
 * checks that this text carries the assembly's informational version.
 */
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace QuavaLor.Tests
{
    public class StartTests
    {
        [Fact]
        public void MainWindowHasItsMenuAndShowsTheVersion()
        {
            Ui.FreshDb();
            using (var fm = new frmMain())
            {
                var menu = Ui.Get<MenuStrip>(fm, "menuCollector");
                var top = menu.Items.Cast<ToolStripMenuItem>().ToList();
                Assert.Equal(new[] { "Сбор данных", "Категории", "Свойства набора", "Классификация", "О программе" }, top.Select(i => i.Text));
                Assert.Equal(new[] { "Набор", "Файл", "Просмотр" }, top[0].DropDownItems.Cast<ToolStripItem>().Select(i => i.Text));
                Assert.Equal(new[] { "Настройка", "Импорт", "Экспорт" }, top[1].DropDownItems.Cast<ToolStripItem>().Select(i => i.Text));
                Assert.NotNull(fm.BackgroundImage);

                var seen = Ui.Answer(() => Ui.Call(fm, "mnAbout_Click", null, null), Ui.Press(DialogResult.OK));
                string version = typeof(frmMain).Assembly.GetCustomAttribute<AssemblyInformationalVersionAttribute>().InformationalVersion;
                // The version must be followed by a newline, so a longer version that starts with
                // the same text does not pass.
                Assert.Contains("версия " + version + "\n", seen[0]);
            }
        }
    }
}
