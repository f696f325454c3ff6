/*
 * Measures how much two articles share. GetHighLights marks each word of one article whose
 * HashCode also occurs in the other, and GetSameRate runs it in both directions and turns the two
 * counts into a whole percentage of all their words.
 */
using System.Collections;

namespace CompareWord
{
    /// <summary>
    /// Word-by-word comparison of two articles by WordItem.HashCode.
    /// </summary>
    class CompareArticle
    {
        public static void GetHighLights(Article article, Article other, HighLightPositions highlights)
        {
            highlights.Clear();
            Hashtable hashOther = new Hashtable();
            foreach (WordItem item in other.ArrayWords)
                hashOther[item.HashCode] = true;

            foreach (WordItem item in article.ArrayWords)
            {
                // Every occurrence in the article is tested, so a shared word that repeats is
                // highlighted each time.
                if (hashOther.ContainsKey(item.HashCode))
                    highlights.Add(item.StartPos, item.EndPos);
            }
        }

        public static SameRate GetSameRate(Article article1, Article article2)
        {
            HighLightPositions highlights1 = new HighLightPositions();
            HighLightPositions highlights2 = new HighLightPositions();
            GetHighLights(article1, article2, highlights1);
            GetHighLights(article2, article1, highlights2);

            int nwords = article1.ArrayWords.Count + article2.ArrayWords.Count;
            int nrate = 0;
            if (nwords > 0)
                nrate = (highlights1.Count() + highlights2.Count()) * 100 / nwords;
            return new SameRate(article1.ArticleNo, article2.ArticleNo, nrate);
        }
    }
}
