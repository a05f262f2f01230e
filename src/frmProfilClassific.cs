/*
 * Lists the classification profiles stored through dbCollector and lets the user create, open,
 * rename or delete them. Selecting a row copies its ID and name into idProf and strProf, and the
 * open, delete and rename handlers then act on those fields rather than on the clicked item.
 * Opening goes through ProfOpen, which closes this window, replaces the main form's fps window
 * with a new frmProfileSrc and shows it modally. Each database action uses its own short-lived
 * context and, where the list changes, reloads it afterwards.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Data.Entity;

namespace QuavaLor
{
    /// <summary>
    /// Окно создания, обработки набора профиля
    /// </summary>
    public partial class frmProfilClassific : Form
    {
        /// <summary>
        /// Its fps field holds the profile window that ProfOpen replaces.
        /// </summary>
        frmMain fm;//главная форма

        /// <summary>
        /// Set by row selection or by creating a profile; it keeps the last value after the
        /// selection is cleared.
        /// </summary>
        int idProf;//id выбранного профиля
        string strProf; //Имя профиля

        frmProfilName fpn = new frmProfilName();

        /// <summary>
        /// Окно создания, обработки набора профиля
        /// </summary>
        public frmProfilClassific(frmMain FM)
        {
            InitializeComponent();
            fm = FM;
        }

        //Загрузка формы
        private void frmProfilClassific_Load(object sender, EventArgs e)
        {
            ProfLoad();
        }

        //Загрузка списка профилей
        private void ProfLoad()
        {
            // Clearing first keeps repeated reloads from duplicating rows.
            listProfil.Items.Clear();
            using (dbCollector context = new dbCollector())
            {
                foreach (var ProfName in context.Profilies)
                {
                    ListViewItem lvi = new ListViewItem();
                    listProfil.Items.Add(lvi);
                    // The ID goes in the first column, whose width is 0, so only the name shows;
                    // SelectedIndexChanged reads both values back from Text and SubItems[1].
                    lvi.Text = ProfName.ID.ToString();
                    lvi.SubItems.Add(ProfName.profName);
                }
            }
        }

        //Кнопка создания нового профиля
        private void butCreate_Click(object sender, EventArgs e)
        {
            strProf = "";
            using (dbCollector context = new dbCollector())
            {
                Profilies prof = new Profilies{
                    profName = ""
                };
                context.Profilies.Add(prof);
                context.SaveChanges();

                // SaveChanges gave the new row its ID; another unnamed profile may already exist.
                Profilies prof2 = context.Profilies.Find(prof.ID);
                idProf = prof2.ID;
                strProf = prof2.profName;
                context.SaveChanges();
                // A new profile is opened with bView false, while opening from the list passes
                // true.
                ProfOpen(idProf,false);
            }
        }

        //Выбор названия профиля из списка
        private void listProfil_SelectedIndexChanged(object sender, EventArgs e)
        {
            ListView.SelectedListViewItemCollection selItems = this.listProfil.SelectedItems;
            
            int sel = listProfil.SelectedIndices.Count;
            if (sel != 0)
            {
                butOpen.Visible = true;
                butDelete.Visible = true;
                // MultiSelect is off, so this loop runs for at most one item.
                foreach (ListViewItem lvi in selItems)
                {
                    idProf =  Convert.ToInt32(lvi.Text);
                    strProf = lvi.SubItems[1].Text;
                }
            }
            else
            {
                butOpen.Visible = false;
                butDelete.Visible = false;
            }
        }

        //Двойное нажатие = Открытие
        private void listProfil_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            ProfOpen(idProf, true);
        }

        //Открытие
        private void butOpen_Click(object sender, EventArgs e)
        {
            ProfOpen(idProf, true);
        }

        //Процедура открытия фрейма профиля
        private void ProfOpen(int id, bool bView)
        {
            // Any earlier profile window is disposed before a new one is built, so fm.fps refers
            // to one window at a time.
            Close();
            if (fm.fps != null)
                fm.fps.Dispose();
            fm.fps = new frmProfileSrc(id, fm, bView);
            fm.fps.Text = "Профиль - \"" + strProf + "\"";
            Close();
            // ShowDialog blocks until the profile window is closed.
            fm.fps.ShowDialog();
            
        }

        //Удаление
        private void butDelete_Click(object sender, EventArgs e)
        {
            using (dbCollector context = new dbCollector())
            {
                // For a profile with ID 5, its ProfiliesSets rows with profId 5 are removed first,
                // then profile row 5 is saved as deleted, then Filters rows with profId 5 are
                // removed in a second save.
                foreach (ProfiliesSets itemPS in context.ProfiliesSets.Where(p => p.profId == idProf))
                {
                    context.ProfiliesSets.Remove(itemPS);
                }
                Profilies itemPrf = context.Profilies.Where(p => p.ID == idProf).FirstOrDefault();
                if (itemPrf != null)
                {
                    context.Profilies.Remove(itemPrf);
                    context.SaveChanges();
                }
                foreach (Filters itemF in context.Filters.Where(p => p.profId == idProf))
                {
                    context.Filters.Remove(itemF);
                    
                }
                context.SaveChanges();

                ProfLoad();
            }
        }

        //Переименование профиля
        private void listProfil_AfterLabelEdit(object sender, LabelEditEventArgs e)
        {
            using (dbCollector context = new dbCollector())
            {
                // First throws if no profile has ID idProf; the new label is written to that row
                // as given.
                Profilies itemP = context.Profilies.Where(p => p.ID == idProf).First();
                itemP.profName = e.Label;
                context.Entry(itemP).State = System.Data.EntityState.Modified;
                context.SaveChanges();
            }
            ProfLoad();
        }
    }
}
