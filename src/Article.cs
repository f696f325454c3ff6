/*
 * Reads a text file as UTF-8 and breaks its text into words, recording each word's hash code and
 * its character range in the text. The constructor calls Load and then AnalyseArticle only if the
 * load succeeded, so ArrayWords is filled from the normalized text. Save can replace the contents
 * and re-analyse before writing to Path, while SaveAs writes the current text elsewhere. Load,
 * Save and SaveAs show errors in a message box and return false.
 */
using System;
using System.Text;
using System.Windows;
using System.IO;
using System.Windows.Forms;
using System.Collections;

namespace CompareWord
{
    class Article
    {
        string strArticle = "";
        string strpath = "";
        const string crlf = "\r\n";
        const string lf = "\n";
        /// <summary>
        /// AnalyseArticle fills this with one WordItem per non-empty word, in text order, clearing
        /// it first, so the list returned by ArrayWords changes after each analysis.
        /// </summary>
        ArrayList arrayWords = new ArrayList();
        /// <summary>
        /// Stays -1 until the constructor stores the number passed in.
        /// </summary>
        int no = -1;
        bool bEnable;

        public ArrayList ArrayWords
        {
            get
            {
                return this.arrayWords;
            }
        }

        public string Path
        {
            get
            {
                return this.strpath;
            }
            set
            {
                this.strpath = value;
            }
        }

        public string Contents
        {
            get
            {
                return this.strArticle;
            }
            set
            {
                this.strArticle = value;
            }
        }

        public int ArticleNo
        {
            get
            {
                return this.no;
            }
            set
            {
                this.no = value;
            }
        }

        public bool Enable
        {
            get
            {
                return this.bEnable;
            }
            set
            {
                this.bEnable = value;
            }
        }

        public Article(string path,int narticleno) {
            this.no = narticleno;
            this.strpath = path;

            // If the file could not be read, Contents and the word list both stay empty.
            if (this.Load())
                this.AnalyseArticle();
        }

        public bool Load()
        {
            try
            {
                FileStream fs = new FileStream(strpath, FileMode.Open, FileAccess.Read);
                byte[] b = new byte[fs.Length];
                fs.Read(b, 0, b.Length);
                // A leading U+FEFF byte order mark is dropped so it never becomes part of the
                // first word.
                strArticle = Encoding.UTF8.GetString(b).TrimStart('\uFEFF');
                // After this, line breaks are single LF characters, and word offsets refer to this
                // normalized text.
                strArticle = strArticle.Replace(Article.crlf, Article.lf);
                fs.Close();
            }
            catch(Exception ex)
            {
                MessageBox.Show(ex.ToString());
                return false;
            }

            return true;
        }
        public bool Save(string strnewarticle)
        {
            // An empty argument keeps the current contents and skips re-analysis, so the current
            // text is written to Path unchanged.
            if (strnewarticle != "")
            {
                this.strArticle = strnewarticle;
                this.AnalyseArticle();
            }
            try
            {
                File.WriteAllText(strpath, this.strArticle);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
                return false;
            }
            return true;
        }

        public bool SaveAs(string strnewpath)
        {
            try
            {
                // Path is not updated, so later Save calls still write to the old file.
                File.WriteAllText(strnewpath, this.strArticle);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
                return false;
            }
            return true;
        }

        public bool Delete()
        {
            // Returns false when no file exists at Path; exceptions from File.Delete are not
            // caught here.
            if (File.Exists(strpath))
            {
                File.Delete(strpath);
                return true;
            }

            return false;
        }

        bool AnalyseArticle()
        {
            arrayWords.Clear();

            // LF alone is enough as a line separator because Load replaced CRLF with LF; other
            // marks such as '!' or '?' stay inside words.
            char[] splitter = { ' ', ',', '.', ':', ';', '\t', '\n' };

            int nstartpos = 0;
            string[] strwords = this.strArticle.Split(splitter);
            if (strwords.Length <= 0)
                return true;
            string strword = null;

            for (int j = 0;
                j < strwords.Length;
                j++)
            {
                strword = strwords[j];

                // Split yields empty strings between adjacent separators; for example, "a, b"
                // gives "a", "", "b", and the empty entries are skipped.
                if (strword.Length > 0)
                {
                    // Searching from the previous word's end maps repeated words to successive
                    // occurrences: in "a, b", "a" spans 0 to 1, then the search for "b" starts at
                    // 1, finds it at 3, and records 3 to 4.
                    int npos = this.strArticle.IndexOf(strword, nstartpos);
                    int wordlen = strword.Length;
                    WordItem wordItem = new WordItem();
                    // Equal words give equal hash codes, so word items can be compared without
                    // keeping the text.
                    wordItem.HashCode = strword.GetHashCode();
                    wordItem.StartPos = npos;
                    wordItem.EndPos = npos + wordlen;

                    arrayWords.Add(wordItem);
                    nstartpos = npos + wordlen;
                }
            }

            return true;
        }
    }
}
