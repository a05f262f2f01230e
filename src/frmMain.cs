/*
 * Main window: its menus open child forms for data sets, image files, categories, set properties
 * and classification. It also writes image-file records and category data through the dbCollector
 * context. Each child form is built with a reference to this form and shares state through its
 * public fields, such as the current set, file, scale and cell count. Opening an image records its
 * path and its place among the folder's jpg files, then shows a frmPreset window for it. Export
 * writes the database tables to an XML file; import reads back only the rubrics and categories
 * from such a file, giving the rubrics new IDs.
 */
using QuavaLor.Properties;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.Entity;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using System.Windows.Forms;
using System.Xml;

namespace QuavaLor
{
    public partial class frmMain : Form
    {
        /// <summary>
        /// Physical address of the first network interface, as hex digits with no separators; it is
        /// written to exported rubrics and categories and stored on imported ones. It stays null
        /// when the machine reports no interfaces.
        /// </summary>
        public string strMAC;
        /// <summary>
        /// These current-selection fields are public so the child forms, which get this form in
        /// their constructors, can read and set them.
        /// </summary>
        public int curSetID; // id текущего набора файлы
        public string curSetId1; // id1 текущего набора файлы
        public bool bSave; // проверка сохранения набора ячеек
        public string curSetName; // имя текущего набора файлы
        public int curCellCount; // кол-во выбранных ячеек
        public int curFileID;
        public string curFilePath;
        public string curFileName;
        public string curFileComment;
        /// <summary>
        /// Written to the Files row and, by FileUpdate, copied to every cell of that file.
        /// </summary>
        public int curScale;
        public int Pix;

        public string textSet;
        public string textCell;
        public string textFile;

        /// <summary>
        /// fn, frScale, fz and ffp are created once with the main form; the other child forms are
        /// created on demand and disposed before being replaced.
        /// </summary>
        public frmName fn = new frmName();
        private frmSets fs;
        public ArrayList freeRubr = new ArrayList();
        public frmSetOptions fso;
        public frmScale frScale = new frmScale();
        public frmZoom fz = new frmZoom();
        public frmPreset fp;
        public frmViewSet fvs;
        public frmOpredel fopr;
        public frmRubricsAdd fra;
        public frmRubrCellAdd frca;
        public frmProfilClassific fpc;
        public frmProfileSrc fps;
        public frmNewCellOptions fnco;
        public frmCellOptions fco;
        public frmViewProf fvpr;
        public frmCat4Cell fcc;
        public frmFileProperties ffp = new frmFileProperties();
        /// <summary>
        /// Both rectangles start as the working area of the screen holding this form; frmPreset is
        /// placed at rctPreset's top-left corner.
        /// </summary>
        public Rectangle rctScreen;
        public Rectangle rctPreset;
        public string curCellName;
        public string PROGRAM_NAME = "QuavaLor ";

        public bool bFilter;

        private System.IO.DirectoryInfo di;
        /// <summary>
        /// Set by FileOpen: the jpg files in the current image's folder, their count, and the
        /// current image's index in that array.
        /// </summary>
        public System.IO.FileInfo[] fi;
        public int curFileCount, curFileInd;

        public Point pointFr = new Point(0, 0);
        public ArrayList preRubr = new ArrayList();
        public ArrayList tmpRubr = new ArrayList();
        /// <summary>
        /// Holds one rubric ID paired with one category ID.
        /// </summary>
        public class RubrCat
        {
            public int rubrId;
            public  int catId;

            public RubrCat()
            { }
        }
        public frmMain()
        {
            InitializeComponent();

            rctScreen = Screen.GetWorkingArea(this);
            rctPreset = Screen.GetWorkingArea(this);
            // fso is built here so it exists before mnPreset_Click first disposes and rebuilds it.
            fso = new frmSetOptions(this);

            // The loop body breaks at once, so only the first interface in the returned order
            // supplies the address.
            NetworkInterface[] interfaces = NetworkInterface.GetAllNetworkInterfaces();
            foreach (NetworkInterface adapter in interfaces)
            {
                strMAC = adapter.GetPhysicalAddress().ToString();
                break;
            }
        }

        private void mnAbout_Click(object sender, EventArgs e)
        {
            // ProductVersion comes from the assembly's version attributes, so the dialog follows
            // the build rather than the fixed text of label2.
            string strVersion = Application.ProductVersion;
            MessageBox.Show("Программа QuavaLor -  версия " + strVersion + "\n\n" + "    Авторы :    А.Петров, В.Соколов, Г.Морозов" + "\n\n" + "                       Copyright (C) 2015", "О программе");
        }
        private void mnSet_Click(object sender, EventArgs e)
        {
            // frmSets is modal and gets this form, so curCellCount is read only after the set
            // dialog has closed and has had the chance to change it.
            fs = new frmSets(this);
            fs.ShowDialog();
            // Any open view window is disposed here, so the one ViewOpen may build shows the newly
            // chosen set.
            if (fvs != null) { fvs.Dispose(); }
            if (curCellCount != 0)
            {
                if (DialogResult.Yes == MessageBox.Show("Окрыть окно просмотра?", "Вопрос", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    ViewOpen();
                }
                // The View menu is enabled whenever cells are selected, even if the user declines
                // to open the view now.
                mnView.Enabled = true;
            }
        }
        private void mnFile_Click(object sender, EventArgs e)
        {
            openFileDialogCollector.Filter = "Файлы изображений(*.jpg,*.tif,*.bmp)|*.jpg;*.tif;*.bmp";
            if (DialogResult.OK == openFileDialogCollector.ShowDialog())
            {
                FileOpen(openFileDialogCollector.FileName);
                // The main form is minimized so the preset window it opened stays in front.
                this.WindowState = FormWindowState.Minimized;
            }
        }
        /// <summary>
        /// Builds the list of .jpg files in the folder of strFile and finds its index there; a .tif
        /// or .bmp file is not in that list, so curFileInd is left at -1 and browsing starts from
        /// the first (or, backwards, the last) jpg.
        /// </summary>
        public void FileOpen(string strFile)
        {
            curFilePath = strFile;
            curFileName = ShortName(curFilePath);
            di = new DirectoryInfo(DirectoryName(curFilePath));
            fi = di.GetFiles("*.jpg");
            curFileCount = fi.Count();
            curFileInd = -1;
            // Names are compared with ==, which is ordinal and case-sensitive. Example: a folder
            // holding a.jpg, b.jpg and c.jpg, with b.jpg opened, gives curFileCount 3 and
            // curFileInd 1 (assuming GetFiles returns them in that order).
            for (int i = 0; i < curFileCount; i++)
            {
                if (fi[i].Name == curFileName)
                {
                    curFileInd = i;
                    break;
                }
            }
            // Only one preset window exists at a time; the previous one is disposed before the new
            // file is loaded.
            if (fp != null) { fp.Dispose(); }
            fp = new frmPreset(this);
            // When Start fails, the method returns before placing or showing the window and leaves
            // it undisposed in fp.
            if (!fp.Start(curFilePath))
            {
                this.Cursor = Cursors.Default;
                MessageBox.Show("Невозможно открыть файл " + ShortName(curFilePath) + ".", "Ошибка !", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            fp.Location = new Point(this.rctPreset.X, this.rctPreset.Y);
            fp.Show();
            // If setZoom fails, butEditFile is hidden and the window closed and disposed.
            if (!fp.setZoom())
            {
                fp.butEditFile.Visible = false;
                fp.Close();
                fp.Dispose();
            }
            else { fp.butEditFile.Visible = true; }
        }
        private void mnView_Click(object sender, EventArgs e)
        {
            ViewOpen();
        }
        public void ViewOpen()
        {
            // A new view form is built on each call; Start must run before CellLoad, and both
            // before Show, so the window appears already filled. Its title joins textSet and
            // textCell.
            fvs = new frmViewSet(this);
            fvs.Text = textSet + textCell;
            fvs.Start();
            fvs.CellLoad();
            fvs.Show();
        }
        /// <summary>
        /// Takes the part after the last directory separator; a path with none is returned whole
        /// because LastIndexOf gives -1.
        /// </summary>
        public string ShortName(string path)
        {
            int i = path.LastIndexOf(Path.DirectorySeparatorChar);
            return path.Substring(i + 1);
        }
        /// <summary>
        /// Needs at least one directory separator: with none, LastIndexOf gives -1 and
        /// Substring(0, -1) throws.
        /// </summary>
        private string DirectoryName(string path)
        {
            int i = path.LastIndexOf(Path.DirectorySeparatorChar);
            return path.Substring(0, i);
        }
        
        /// <summary>
        /// Inserts a Files row for curFilePath and reads back the new row by its generated ID.
        /// </summary>
        public void FileWrite(int pm, int dpi) 
        {
            // Each database method opens its own short-lived context, so no tracked entity
            // outlives the call.
            using (dbCollector ce = new dbCollector())
            {
                // The comment is taken from the zoom form's text box, not from curFileComment.
                Files f = new Files { FileName = curFilePath, iScale = curScale, Comment = fz.tbComment.Text, Dpi = dpi, Pm = pm };
                ce.Files.Add(f);
                ce.SaveChanges();
                // After SaveChanges, Entity Framework has copied the generated key into f.ID, so
                // this query reads the row just inserted and curFileID then names it.
                var p = ce.Files.Where(pp => pp.ID == f.ID).First();
                curFileID = p.ID;
            }
        }
        public void FileUpdate(int pm, int dpi)  // запись в базу числовых изменений файла изображения
        {
            using (dbCollector ce = new dbCollector())
            {
                // Find returns null when curFileID names no row, and the next line then throws.
                Files s = ce.Files.Find(curFileID);
                s.iScale = curScale; s.Comment = curFileComment; s.Pm = pm; s.Dpi = dpi;
                ce.Entry(s).State = EntityState.Modified;
                ce.SaveChanges();
                // внести обновление для ячеек текущей фотографии
                var ce1 = ce.Cells.Where(p => p.fileId == curFileID);
                // Every cell of this file gets the new scale, so cell records stay in step with
                // their image's scale; the second SaveChanges writes them all in one batch.
                foreach (Cells ce2 in ce1)
                {
                    ce2.iScale = curScale;
                    ce.Entry(ce2).State = EntityState.Modified;
                }
                ce.SaveChanges();
            }
        }
        public void FileUpdateComment()
        {
            using (dbCollector ce = new dbCollector())
            {
                Files s = ce.Files.Find(curFileID);
                s.Comment = curFileComment;
                ce.Entry(s).State = EntityState.Modified;
                ce.SaveChanges();
            }
        }
        private void mnPreset_Click(object sender, EventArgs e)
        {
            // The set-properties dialog is rebuilt on each use so its title shows the current set
            // name.
            if (fso != null) { fso.Dispose(); }
            fso = new frmSetOptions(this);
            fso.Text = "Свойства набора - " + curSetName;
            fso.ShowDialog();
        }
        private void mnProfil_Click(object sender, EventArgs e)
        {
            // The view and preset windows are disposed before the classification window opens.
            if (fvs != null) fvs.Dispose();if (fp != null) fp.Dispose();
             if (fpc != null) { fpc.Dispose(); }
             fpc = new frmProfilClassific(this);
             fpc.Show();
        }
        //----------------------------------------------------------------
        // Экспорт-Импорт категорий в файл
        //----------------------------------------------------------------
        private void mnOptions_Click(object sender, EventArgs e)
        {
            if (fopr != null) { fopr.Dispose(); }
            fopr = new frmOpredel(this);
            fopr.ShowDialog();
        }

        /// <summary>
        /// Writes rubrics, categories, sets, files, cells and the set links Rubr4Set and Cat4Set to
        /// XML as attributes, one element per row.
        /// </summary>
        private void mnExport_Click(object sender, EventArgs e)
        {
            if (DialogResult.OK != optionsExport.ShowDialog())
            {
                return;
            }
            // The context is opened only after the user picks a file; cancelling the dialog
            // touches neither the database nor the file system.
            using (dbCollector ce = new dbCollector())
            {
                // создать шаблон файла экспорта ( XML )
                var s = XmlWriter.Create(optionsExport.FileName);
                s.WriteStartDocument();
                s.WriteStartElement("Quadatra");

                // Attribute order matters: mnImport_Click reads Rubrics as name, ID, then MAC, and
                // Categories as name, ID, then rubric ID, by position rather than by name.
                foreach (Rubrics r in ce.Rubrics)
                {
                    s.WriteStartElement("Rubrics"); //<Rubrics>
                    s.WriteAttributeString("rubrName", r.rubrName);
                    s.WriteAttributeString("ID", r.ID.ToString());
                    // The MAC written is this machine's strMAC, not any value stored on the row.
                    s.WriteAttributeString("MAC", strMAC);
                    s.WriteEndElement(); //</Rubrics>
                }
                foreach (Categories r in ce.Categories)
                {
                    s.WriteStartElement("Categories"); 
                    s.WriteAttributeString("catName", r.catName);  
                    s.WriteAttributeString("ID", r.ID.ToString());  
                    s.WriteAttributeString("rubrId", r.rubrId.ToString());
                    s.WriteAttributeString("MAC", strMAC);
                    s.WriteEndElement(); 
                }
                // Sets are written with their name only and files with ID and name only; import
                // reads neither.
                foreach (Sets r in ce.Sets)
                {
                    s.WriteStartElement("Sets");
                    s.WriteAttributeString("setName", r.setName);
                    s.WriteEndElement();
                }
                foreach (Files r in ce.Files)
                {
                    s.WriteStartElement("Files"); 
                    s.WriteAttributeString("ID", r.ID.ToString());
                    s.WriteAttributeString("FileName", r.FileName);
                    s.WriteEndElement();
                  }

                foreach (Cells r in ce.Cells)
                {
                    s.WriteStartElement("Cells");
                    s.WriteAttributeString("cellName", r.cellName);
                    s.WriteAttributeString("fileId", r.fileId.ToString());
                    s.WriteAttributeString("Id1", r.Id1);
                    s.WriteEndElement();
                }
                foreach (Rubr4Set r in ce.Rubr4Set)
                {
                    s.WriteStartElement("Rubr4Set");
                    s.WriteAttributeString("setId", r.setId.ToString());
                    s.WriteAttributeString("rubrId", r.rubrId.ToString());
                    s.WriteEndElement();
                }
                foreach (Cat4Set r in ce.Cat4Set)
                {
                    s.WriteStartElement("Cat4Set");
                    s.WriteAttributeString("setId", r.setId.ToString());
                    s.WriteAttributeString("rubrId", r.rubrId.ToString());
                    s.WriteAttributeString("catId", r.catId.ToString());
                    s.WriteEndElement();
                }
                s.WriteEndElement();//</Quadatra> 
                s.WriteEndDocument();
                s.Flush();
                // The writer is closed explicitly here because it is not in a using block; Close
                // also finishes writing the file.
                s.Close(); // закрыть файл XML
            }
            MessageBox.Show("Экспорт категорий выполнен !", "", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Reads each Rubrics and Categories element by attribute position and adds them with this
        /// machine's MAC; each category goes under the new rubric that replaced its file rubric ID.
        /// </summary>
        private void mnImport_Click(object sender, EventArgs e)
        {
            if (DialogResult.OK != optionsImport.ShowDialog())
            {
                return;
            }
            using (dbCollector ce = new dbCollector())
            {
                this.Cursor = Cursors.WaitCursor;
                var s = XmlReader.Create(optionsImport.FileName);
                // Maps each rubric ID found in the file to the ID the database gives the new row.
                // Example: a file rubric with ID 7 inserted as new row 42 stores "7" → 42, and any
                // category whose rubricId is "7" is then saved under 42.
                var newId = new Dictionary<string, int>(); // ID рубрики в файле -> новый ID
                while (s.ReadToFollowing("Rubrics"))
                {
                    s.MoveToNextAttribute(); string textValue = s.Value;
                    s.MoveToNextAttribute(); string idValue = s.Value;
                    Rubrics rub = new Rubrics { rubrName = textValue, MAC = strMAC };
                    // SaveChanges runs for each rubric so rub.ID holds the generated key before it
                    // goes into newId. Rubrics are always added as new rows, so importing the same
                    // file twice duplicates them.
                    ce.Rubrics.Add(rub); ce.SaveChanges(); newId[idValue] = rub.ID;
                }
                ce.SaveChanges();
                s.Close();    
                // A second reader reopens the file from the start, because the first one has read
                // to the end searching for Rubrics.
                XmlReader r = XmlReader.Create(optionsImport.FileName);
                while (r.ReadToFollowing("Categories"))
                {
                    r.MoveToNextAttribute(); string textValue = r.Value; // имя категории
                    r.MoveToNextAttribute(); string textValue1 = r.Value; // id категории
                    r.MoveToNextAttribute(); string rubrValue = r.Value; // id рубрики в файле
                    // A category whose rubric ID was not among the file's Rubrics elements makes
                    // the dictionary lookup throw KeyNotFoundException.
                    ce.Categories.Add(new Categories { catName = textValue, rubrId = newId[rubrValue], MAC = strMAC });
                }
                ce.SaveChanges();
                r.Close(); 
            }
            // The cursor is reset after the context is disposed; an exception inside the using
            // block skips this line and the message.
            this.Cursor = Cursors.Default;
            MessageBox.Show("Импорт категорий выполнен !", "", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        private void AllTablesClear()
        {
            this.Cursor = Cursors.WaitCursor;
            using (dbCollector ce = new dbCollector())
            {
               // Each table is emptied row by row, with a SaveChanges after each loop. The
               // Profilies removals have no save of their own and are written by the save after
               // the Cells loop.
               foreach (Sets c in ce.Sets) ce.Sets.Remove(c);ce.SaveChanges();
                foreach (Rubrics c in ce.Rubrics) ce.Rubrics.Remove(c);ce.SaveChanges();
                foreach (Categories c in ce.Categories) ce.Categories.Remove(c);ce.SaveChanges();
                foreach (Profilies c in ce.Profilies) ce.Profilies.Remove(c); // profilies
                foreach (Cells c in ce.Cells) ce.Cells.Remove(c);ce.SaveChanges(); // cells
                foreach (Rubr4Set c in ce.Rubr4Set) ce.Rubr4Set.Remove(c);ce.SaveChanges(); //rub4set
                foreach (ProfiliesSets c in ce.ProfiliesSets) ce.ProfiliesSets.Remove(c);ce.SaveChanges();
                foreach (Cat4Set c in ce.Cat4Set) ce.Cat4Set.Remove(c);ce.SaveChanges();
                foreach (Cat4Profile c in ce.Cat4Profile) ce.Cat4Profile.Remove(c);ce.SaveChanges();
                foreach (addCat4Set c in ce.addCat4Set) ce.addCat4Set.Remove(c);ce.SaveChanges();
                foreach (AdditionRubric c in ce.AdditionRubric) ce.AdditionRubric.Remove(c);ce.SaveChanges();
                foreach (Cat4Cell c in ce.Cat4Cell) ce.Cat4Cell.Remove(c);ce.SaveChanges();
                foreach (Filters c in ce.Filters) ce.Filters.Remove(c);ce.SaveChanges();
                foreach (Files c in ce.Files) ce.Files.Remove(c);ce.SaveChanges();
         }
            this.Cursor = Cursors.Default;
        }

    }
}
