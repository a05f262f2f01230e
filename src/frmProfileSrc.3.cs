using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace QuavaLor
{
    public partial class frmProfileSrc : Form
    {
        private void cb5_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (bVolumeLoad) return;                   // не выполнять при загрузке данных
            bProfile = true;                               // значит профиль изменялся
            // смена тома
            if (cb5.Text.Length != 0)
            {
                using (var db = new dbCollector())
                {
                    // восстановить в списке прежний том, который теперь в поле смены тома
                    if (r5 != 0)
                    {
                        // The volume held in slot 5 goes back to the pool before the new one is
                        // taken. A volume is then either in rubricVol or in r5, never both.
                        rubricVol.Add(r5);
                        r5 = 0;
                    }

                    // новый том из текстового поля перенести в переменную r5
                    var col = from p in db.Rubrics
                              where p.rubrName == cb5.Text
                              select p;
                    // cb5.Text must be an existing rubric name: First throws
                    // InvalidOperationException when no rubric matches.
                    Rubrics ru = col.First();               // выбор словаря по ID
                    r5 = ru.ID;
                    
                    // удалить значение из списка томов комбобоксов
                    rubricVol.Remove(r5);

                    // перезагрузка списка комбобоксов
                    cb1.Items.Clear();
                    // cb5 keeps its list; only the other four boxes are rebuilt here.
                    cb2.Items.Clear();
                    cb3.Items.Clear();
                    cb4.Items.Clear();

                    // cb1..cb4 each list the free volumes from rubricVol, so a volume chosen in
                    // one box is not offered in another.
                    foreach (int i in rubricVol)
                    {
                        var col1 = from p in db.Rubrics
                                   where p.ID == i
                                   select p;
                        Rubrics ru1 = col1.First();               // выбор словаря по ID
                        cb1.Items.Add(ru1.rubrName);
                        cb2.Items.Add(ru1.rubrName);
                        cb3.Items.Add(ru1.rubrName);
                        cb4.Items.Add(ru1.rubrName);
                    }

                    // Each box also gets its own current volume, which is not in the pool.
                    Rubrics rub1 = db.Rubrics.Find(r1);        // занести в cb1
                    cb1.Items.Add(rub1.rubrName);

                    Rubrics rub2 = db.Rubrics.Find(r2);        // занести в cb2
                    cb2.Items.Add(rub2.rubrName);

                    Rubrics rub3 = db.Rubrics.Find(r3);        // занести в cb3
                    cb3.Items.Add(rub3.rubrName);

                    Rubrics rub4 = db.Rubrics.Find(r4);        // занести в cb4
                    cb4.Items.Add(rub4.rubrName);
                }
            }
        }

        private void cb5_TextChanged(object sender, EventArgs e)
        {
            bProfile = true;                               // значит профиль изменялся
            // обнулять r5 если cb5 обнулено
            if (cb5.Text == "")
            {
                using (var db = new dbCollector())
                {
                    
                    // Clearing cb5 returns its volume, if any, to the pool and to each list that
                    // lacks it; cb5 kept it in its own list.
                    if (r5 != 0)
                    {
                        rubricVol.Add(r5);                  // поместить r5 в список
                        Rubrics ru1 = db.Rubrics.Find(r5);
                        cb1.Items.Add(ru1.rubrName);
                        cb2.Items.Add(ru1.rubrName);
                        cb3.Items.Add(ru1.rubrName);
                        cb4.Items.Add(ru1.rubrName);
                        if (!cb5.Items.Contains(ru1.rubrName)) cb5.Items.Add(ru1.rubrName);
                    }
                    // 0 means no volume in a slot; r1 is tested against 0 the same way when the
                    // profile is viewed.
                    r5 = 0;
                }
            }
        }

        // ======================= сохранение формулировки запроса ======================
        private void profileSave()
        {
            fpn.tbName.Text = strProf;          // название формулировки
            
            // The name dialog repeats until a non-empty name is entered or the dialog is
            // cancelled.
            while (true)
            {
                if (fpn.ShowDialog() != DialogResult.OK)
                {
                    // On cancel nothing is saved; as on closing, only an unnamed profile's row
                    // under idProf is deleted.
                    using (var db = new dbCollector())         // иначе - отмена !
                    {
                        // удалить пустую записи
                        Profilies p = db.Profilies.Find(idProf);
                        if (p != null && strProf == "")
                        {
                            db.Profilies.Remove(p);             // удаление
                            db.SaveChanges();                   // сохранение
                        }
                    }
                    return;
                }
                if (fpn.tbName.Text != "")
                    break;
                MessageBox.Show("Не введено имя профиля !");
            }

            // An empty strProf marks a profile not yet named. It still goes through profileUpdate,
            // so a row under idProf must already exist.
            if (strProf == "")                 // если NULL - значит новый профиль
            {
                strProf = fpn.tbName.Text;
                profileUpdate();
                this.Text = "Профиль - \"" + strProf + "\"";

            }
            else
            {
                // Same name overwrites row idProf. A new name writes a new row, leaves the old
                // one, and moves idProf to the new row.
                if (strProf == fpn.tbName.Text)     // если имя НЕ изменилось то update
                {
                    profileUpdate();
                }
                else                                // если имя изменилось то сохранить как новый
                {
                    strProf = fpn.tbName.Text;
                    profileNewSave();
                    this.Text = "Профиль - \"" + strProf + "\"";
                }
            }
            // The change flag is cleared only after a save; cancel returns earlier and leaves it
            // set.
            bProfile = false;
        }

        // ======================== записать профиль в базу ====================
        private void profileNewSave()
        {
            using (var db = new dbCollector())
            {
                Profilies p1 = new Profilies
                {
                    profName = strProf,
                    Vol1 = r1,
                    Vol2 = r2,
                    Vol3 = r3,
                    Vol4 = r4,
                    Vol5 = r5,
                    NameFilter1 = tbName1.Text,
                    NameFilter2 = tbName2.Text,
                    NameFilter3 = tbName3.Text,
                    NameFilter4 = tbName4.Text,
                    NameFilter5 = tbName5.Text,
                    RubrFilter1 = oldRubr[0],
                    RubrFilter2 = oldRubr[1],
                    RubrFilter3 = oldRubr[2],
                    RubrFilter4 = oldRubr[3],
                    RubrFilter5 = oldRubr[4],
                    RubrAnd1 = rbAnd1.Checked,
                    RubrAnd2 = rbAnd2.Checked,
                    RubrAnd3 = rbAnd3.Checked,
                    RubrAnd4 = rbAnd4.Checked
                };
                db.Profilies.Add(p1);

                db.SaveChanges();                   // сохранение
                Profilies p2 = db.Profilies.ToList().Last();    // найти последнюю запись и занести Id
                // From here idProf refers to the row read back, so the set links and the filter
                // call below attach to it.
                idProf = p2.ID;
                db.Entry(p2).State = EntityState.Modified;      // и записать
                db.SaveChanges();

                ProfiliesSets ps;
                foreach (int i in set)
                {
                    ps = new ProfiliesSets
                    {
                        profId = idProf,
                        setId = i
                    };
                    db.ProfiliesSets.Add(ps);
                }
                // Runs only after idProf holds the new row's ID.
                FilterCatRecord();                  // записать фильтр - рубрики

                // This call writes the set links added above.
                db.SaveChanges();                   // сохранение
            }
            bProfile = false;
        }

        // ======================== записать профиль в базу ====================
        private void profileUpdate()
        {
            using (var db = new dbCollector())
            {

                // idProf must point to an existing row, or p1 is null.
                Profilies p1 = db.Profilies.Find(idProf);   // обновление
                p1.profName = strProf;
                p1.Vol1 = r1;
                p1.Vol2 = r2;
                p1.Vol3 = r3;
                p1.Vol4 = r4;
                p1.Vol5 = r5;
                p1.NameFilter1 = tbName1.Text;
                p1.NameFilter2 = tbName2.Text;
                p1.NameFilter3 = tbName3.Text;
                p1.NameFilter4 = tbName4.Text;
                p1.NameFilter5 = tbName5.Text;
                p1.RubrFilter1 = oldRubr[0];
                p1.RubrFilter2 = oldRubr[1];
                p1.RubrFilter3 = oldRubr[2];
                p1.RubrFilter4 = oldRubr[3];
                p1.RubrFilter5 = oldRubr[4];
                p1.RubrAnd1 = rbAnd1.Checked;
                p1.RubrAnd2 = rbAnd2.Checked;
                p1.RubrAnd3 = rbAnd3.Checked;
                p1.RubrAnd4 = rbAnd4.Checked;

                db.Entry(p1).State = EntityState.Modified;

                db.SaveChanges();                   // сохранение


                // сначала удалить прежние
                var col1 = from p in db.ProfiliesSets
                           where p.profId == idProf
                           select p;
                ProfiliesSets ps;
                foreach (ProfiliesSets p in col1)
                {
                    ps = p;
                    db.ProfiliesSets.Remove(ps);
                }
                db.SaveChanges();                   // сохранение

                // записать наборы
                foreach (int i in set)
                {
                    ps = new ProfiliesSets
                    {
                        profId = idProf,
                        setId = i
                    };
                    db.ProfiliesSets.Add(ps);
                }

                // сначала удалить прежние фильтры
                var col2 = from p in db.Filters
                           where p.profId == idProf
                           select p;
                foreach (Filters p in col2)
                    db.Filters.Remove(p);
                // Writes both the new set links and the removed filters.
                db.SaveChanges();                   // сохранение

                FilterCatRecord();                  // записать фильтр - рубрики

                db.SaveChanges();                   // сохранение
            }
            bProfile = false;
        }

        // ==================== кнопка ДАЛЕЕ ======================
        private void butNext_Click(object sender, EventArgs e)
        {
            ViewProfile();
        }

        // ================== оболочка выбранного профиля ======================
        public void ViewProfile()
        {
            // A profile with no assigned sets is not opened.
            if (listProfilSets.Items.Count == 0)
            {
                MessageBox.Show("Для профиля на назначены наборы !", "Ошибка !", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // Runs before arFilter is tested and passed on below.
            PrepareArray();                     // подготовить массив терминов

            // 1. том 1 назначен
            if (r1 != 0)
            {
                // With volume 1 assigned, the rubric tree opens unless the form is in filter mode
                // with an empty arFilter. That case falls through to the card view.
                if (!fm.bFilter)                // 1. если это не фильтр - то переход на 
                {                               // заголовочную страницу том 1
                    TreeOpen();
                    return;
                }
                if (fm.bFilter && arFilter.Count != 0)    // 2. если фильтр но с параметрами то переход на 
                {                               // заголовочную страницу том 1
                    TreeOpen();
                    return;
                }
            }

            // том 1 НЕ назначен либо (фильтр по записям без параметров)
            // если есть уже созданное окно карточек коллекции - показать его
            if (fm.fvpr != null)
            {
                // A visible card window is reused and only reloaded; a hidden one is disposed and
                // replaced.
                if (fm.fvpr.Visible)
                {
                    fm.fvpr.CellLoad(arFilter);     // загрузка карточек
                    return;
                }
                else
                    fm.fvpr.Dispose();
            }
            fm.fvpr = new frmViewProf(fm);          // новое окно карточек коллекции
            fm.fvpr.Start();                        // стартовать модуль
            fm.fvpr.CellLoad(arFilter);             // загрузка карточек
            if (fm.bFilter)
                fm.fvpr.Text = "ФИЛЬТР ";           // ил окно - фильтра
            // This form becomes the owner of the card window.
            fm.fvpr.Show(this);                        // показ формы
        }
    }
}
