/*
 * Treats question categories as equal when their Abrv values match, taking the hash from Abrv so
 * the two agree.
 */
using System.Collections.Generic;
using Telrador.Core.QuestionsAndReasons;

namespace TelriRel.Droid.Fragments
{
    internal class Compare : IEqualityComparer<QuestionCategory>
    {
        public bool Equals(QuestionCategory x, QuestionCategory y)
        {
            return x.Abrv == y.Abrv;
        }

        public int GetHashCode(QuestionCategory category)
        {
            return category.Abrv.GetHashCode();
        }
    }
}
