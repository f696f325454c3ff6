/*
 * Holds one word found by Article.AnalyseArticle: the hash code of the word's text and its start
 * and end offsets in the article's normalized contents.
 */
using System;

namespace CompareWord
{
    class WordItem
    {
        int hashcode;
        int startpos;
        /// <summary>
        /// One past the word's last character, so EndPos minus StartPos is the word's length.
        /// </summary>
        int endpos;

        public int HashCode
        {
            get
            {
                return this.hashcode;
            }
            set
            {
                this.hashcode = value;
            }
        }


        public int StartPos
        {
            get
            {
                return this.startpos;
            }
            set
            {
                this.startpos = value;
            }
        }

        public int EndPos
        {
            get
            {
                return this.endpos;
            }
            set
            {
                this.endpos = value;
            }
        }

    }
}
