/// <summary>
/// Replaces the last two characters of a word with another string when those two characters match
/// one of a fixed list of endings, and returns the word unchanged otherwise. The single static
/// method takes the two-character ending, tests it against strings from StringTable.a in a fixed
/// top-to-bottom order, and joins the untouched prefix with the replacement paired to the first
/// match. Both the tested endings and their replacements come from StringTable.a, so the mapping's
/// actual text lives in that table rather than here. The class keeps no state, so calls are
/// independent and can happen in any order.
/// </summary>
public class SuffixMapper
{
	public static string RotateSuffix(string word)
	{
		// The length is read once and reused for both the ending's start offset and the prefix
		// length, so every branch cuts the word at the same point.
		int length = word.Length;
		// Words shorter than two characters, including the empty string, are returned as they are.
		// Without this guard Substring(length - 2) would get a negative start index and throw
		// ArgumentOutOfRangeException. For example, "a" has length 1, which would give a start of
		// -1. A null word is not handled: reading Length on null throws NullReferenceException
		// before this check can return.
		if (word.Length < 2)
		{
			return word;
		}
		// Substring with only a start index takes everything from that index to the end, so the
		// ending is always exactly two characters. For a five-character word the start is 3,
		// giving the characters at indices 3 and 4. Because of this, a tested table string of any
		// other length can never equal the ending, and its branch can never be taken.
		string suffix = word.Substring(length - 2);
		// Every path below assigns result exactly once, which satisfies definite assignment before
		// the single return.
		string result;
		// String == in C# is an ordinal, case-sensitive comparison, so an ending that differs only
		// in letter case does not match. The tests run in order and the first match wins, so
		// reordering branches, or testing one table entry in more than one branch, decides which
		// replacement a word receives.
		if (suffix == StringTable.a("", 63175))
		{
			// The prefix word.Substring(0, length - 2) keeps everything except the last two
			// characters. A six-character word keeps its first four, and the replacement is
			// appended to them. The replacement's length is set by the table, so the result can be
			// longer or shorter than the input.
			result = word.Substring(0, length - 2) + StringTable.a("", 63732);
		}
		else if (suffix == StringTable.a("", 57418))
		{
			// This replacement is the same table entry that the first branch tests for, so the
			// branches are laid out in linked pairs: one branch's replacement is the next ending
			// in a chain. Only one replacement happens per call. Calling the method again on this
			// result would reach the first branch, as long as StringTable.a returns the same
			// two-character string for the same arguments.
			result = word.Substring(0, length - 2) + StringTable.a("", 63175);
		}
		else if (suffix == StringTable.a("", 58009))
		{
			// The same pairing continues here: the branch just below tests for the ending returned
			// by another branch and maps it back onto the ending this branch tests. Each pair
			// therefore moves a word's ending one step along its chain per call.
			result = word.Substring(0, length - 2) + StringTable.a("", 62487);
		}
		else if (suffix == StringTable.a("", 59462))
		{
			result = word.Substring(0, length - 2) + StringTable.a("", 58009);
		}
		else if (suffix == StringTable.a("", 61900))
		{
			result = word.Substring(0, length - 2) + StringTable.a("", 60772);
		}
		else if (suffix == StringTable.a("", 61189))
		{
			result = word.Substring(0, length - 2) + StringTable.a("", 61900);
		}
		else if (suffix == StringTable.a("", 62348))
		{
			result = word.Substring(0, length - 2) + StringTable.a("", 60409);
		}
		else if (suffix == StringTable.a("", 61361))
		{
			result = word.Substring(0, length - 2) + StringTable.a("", 62348);
		}
		else if (suffix == StringTable.a("", 59884))
		{
			result = word.Substring(0, length - 2) + StringTable.a("", 60924);
		}
		else if (suffix == StringTable.a("", 59217))
		{
			result = word.Substring(0, length - 2) + StringTable.a("", 59884);
		}
		else if (suffix == StringTable.a("", 62062))
		{
			result = word.Substring(0, length - 2) + StringTable.a("", 58951);
		}
		else if (suffix == StringTable.a("", 61770))
		{
			result = word.Substring(0, length - 2) + StringTable.a("", 62062);
		}
		else if (suffix == StringTable.a("", 63572))
		{
			result = word.Substring(0, length - 2) + StringTable.a("", 61691);
		}
		else if (suffix == StringTable.a("", 57647))
		{
			result = word.Substring(0, length - 2) + StringTable.a("", 63572);
		}
		else if (suffix == StringTable.a("", 58679))
		{
			result = word.Substring(0, length - 2) + StringTable.a("", 63115);
		}
		else if (suffix == StringTable.a("", 58565))
		{
			result = word.Substring(0, length - 2) + StringTable.a("", 58679);
		}
		else if (suffix == StringTable.a("", 60801))
		{
			result = word.Substring(0, length - 2) + StringTable.a("", 61284);
		}
		else if (suffix == StringTable.a("", 62698))
		{
			result = word.Substring(0, length - 2) + StringTable.a("", 60801);
		}
		else if (suffix == StringTable.a("", 60596))
		{
			// This pair is mutual: entry 60596 becomes 61612, and the next branch turns 61612 back
			// into 60596. If both entries are two characters long, two consecutive calls restore
			// the original ending instead of moving it further along a chain.
			result = word.Substring(0, length - 2) + StringTable.a("", 61612);
		}
		else if (suffix == StringTable.a("", 61612))
		{
			// This is the reverse half of the mutual pair above. Because the tests run in order, a
			// word ending in 61612 reaches this branch only after failing every earlier test,
			// including the test for 60596.
			result = word.Substring(0, length - 2) + StringTable.a("", 60596);
		}
		else if (suffix == StringTable.a("", 60274))
		{
			result = word.Substring(0, length - 2) + StringTable.a("", 60482);
		}
		else if (suffix == StringTable.a("", 61997))
		{
			result = word.Substring(0, length - 2) + StringTable.a("", 60274);
		}
		else if (suffix == StringTable.a("", 60355))
		{
			result = word.Substring(0, length - 2) + StringTable.a("", 60244);
		}
		else if (suffix == StringTable.a("", 57861))
		{
			result = word.Substring(0, length - 2) + StringTable.a("", 60355);
		}
		else if (suffix == StringTable.a("", 58698))
		{
			result = word.Substring(0, length - 2) + StringTable.a("", 61010);
		}
		else if (suffix == StringTable.a("", 61900))
		{
			result = word.Substring(0, length - 2) + StringTable.a("", 58698);
		}
		else if (suffix == StringTable.a("", 61098))
		{
			result = word.Substring(0, length - 2) + StringTable.a("", 61927);
		}
		else if (suffix == StringTable.a("", 57624))
		{
			result = word.Substring(0, length - 2) + StringTable.a("", 61098);
		}
		else if (suffix == StringTable.a("", 58991))
		{
			result = word.Substring(0, length - 2) + StringTable.a("", 63624);
		}
		else if (suffix == StringTable.a("", 57478))
		{
			result = word.Substring(0, length - 2) + StringTable.a("", 58991);
		}
		else if (suffix == StringTable.a("", 57346))
		{
			result = word.Substring(0, length - 2) + StringTable.a("", 62910);
		}
		else if (suffix == StringTable.a("", 62431))
		{
			result = word.Substring(0, length - 2) + StringTable.a("", 57346);
		}
		else if (suffix == StringTable.a("", 58767))
		{
			result = word.Substring(0, length - 2) + StringTable.a("", 57743);
		}
		else if (suffix == StringTable.a("", 63266))
		{
			result = word.Substring(0, length - 2) + StringTable.a("", 58767);
		}
		else if (suffix == StringTable.a("", 61186))
		{
			// This is the same linked-pair layout. The following branch tests for entry 62623 and
			// replaces it with 61186, the ending tested here, so a word can step through 62623,
			// then 61186, then 60114 over successive calls.
			result = word.Substring(0, length - 2) + StringTable.a("", 60114);
		}
		else if (suffix == StringTable.a("", 62623))
		{
			result = word.Substring(0, length - 2) + StringTable.a("", 61186);
		}
		else if (suffix == StringTable.a("", 61296))
		{
			result = word.Substring(0, length - 2) + StringTable.a("", 59880);
		}
		else if (suffix == StringTable.a("", 57709))
		{
			result = word.Substring(0, length - 2) + StringTable.a("", 61296);
		}
		else if (suffix == StringTable.a("", 60732))
		{
			result = word.Substring(0, length - 2) + StringTable.a("", 62445);
		}
		else if (suffix == StringTable.a("", 62628))
		{
			result = word.Substring(0, length - 2) + StringTable.a("", 60732);
		}
		else if (suffix == StringTable.a("", 59566))
		{
			result = word.Substring(0, length - 2) + StringTable.a("", 57450);
		}
		else if (suffix == StringTable.a("", 63328))
		{
			result = word.Substring(0, length - 2) + StringTable.a("", 59566);
		}
		else if (suffix == StringTable.a("", 63741))
		{
			result = word.Substring(0, length - 2) + StringTable.a("", 59989);
		}
		else if (suffix == StringTable.a("", 59602))
		{
			result = word.Substring(0, length - 2) + StringTable.a("", 63741);
		}
		else if (suffix == StringTable.a("", 58304))
		{
			result = word.Substring(0, length - 2) + StringTable.a("", 58509);
		}
		else if (suffix == StringTable.a("", 62982))
		{
			result = word.Substring(0, length - 2) + StringTable.a("", 58304);
		}
		else if (suffix == StringTable.a("", 63679))
		{
			result = word.Substring(0, length - 2) + StringTable.a("", 60528);
		}
		else if (suffix == StringTable.a("", 62532))
		{
			result = word.Substring(0, length - 2) + StringTable.a("", 63679);
		}
		else if (suffix == StringTable.a("", 59615))
		{
			result = word.Substring(0, length - 2) + StringTable.a("", 58150);
		}
		else if (suffix == StringTable.a("", 59258))
		{
			result = word.Substring(0, length - 2) + StringTable.a("", 59615);
		}
		else if (suffix == StringTable.a("", 59439))
		{
			result = word.Substring(0, length - 2) + StringTable.a("", 61968);
		}
		else if (suffix == StringTable.a("", 60631))
		{
			result = word.Substring(0, length - 2) + StringTable.a("", 59439);
		}
		else if (suffix == StringTable.a("", 57766))
		{
			result = word.Substring(0, length - 2) + StringTable.a("", 62220);
		}
		else if (suffix == StringTable.a("", 57898))
		{
			result = word.Substring(0, length - 2) + StringTable.a("", 57766);
		}
		else if (suffix == StringTable.a("", 61836))
		{
			result = word.Substring(0, length - 2) + StringTable.a("", 60944);
		}
		else if (suffix == StringTable.a("", 61333))
		{
			result = word.Substring(0, length - 2) + StringTable.a("", 61836);
		}
		else if (suffix == StringTable.a("", 62060))
		{
			result = word.Substring(0, length - 2) + StringTable.a("", 58682);
		}
		else if (suffix == StringTable.a("", 63394))
		{
			result = word.Substring(0, length - 2) + StringTable.a("", 62060);
		}
		else if (suffix == StringTable.a("", 58855))
		{
			result = word.Substring(0, length - 2) + StringTable.a("", 62192);
		}
		else if (suffix == StringTable.a("", 62539))
		{
			result = word.Substring(0, length - 2) + StringTable.a("", 58855);
		}
		else if (suffix == StringTable.a("", 58304))
		{
			result = word.Substring(0, length - 2) + StringTable.a("", 59270);
		}
		else if (suffix == StringTable.a("", 59623))
		{
			result = word.Substring(0, length - 2) + StringTable.a("", 58304);
		}
		else if (suffix == StringTable.a("", 61576))
		{
			result = word.Substring(0, length - 2) + StringTable.a("", 60188);
		}
		else if (suffix == StringTable.a("", 57882))
		{
			result = word.Substring(0, length - 2) + StringTable.a("", 61576);
		}
		else if (suffix == StringTable.a("", 61137))
		{
			result = word.Substring(0, length - 2) + StringTable.a("", 61552);
		}
		else if (suffix == StringTable.a("", 60456))
		{
			result = word.Substring(0, length - 2) + StringTable.a("", 61137);
		}
		else if (suffix == StringTable.a("", 60374))
		{
			result = word.Substring(0, length - 2) + StringTable.a("", 57429);
		}
		else if (suffix == StringTable.a("", 61014))
		{
			result = word.Substring(0, length - 2) + StringTable.a("", 60374);
		}
		else if (suffix == StringTable.a("", 57384))
		{
			result = word.Substring(0, length - 2) + StringTable.a("", 61409);
		}
		else if (suffix == StringTable.a("", 60267))
		{
			result = word.Substring(0, length - 2) + StringTable.a("", 57384);
		}
		else if (suffix == StringTable.a("", 60132))
		{
			result = word.Substring(0, length - 2) + StringTable.a("", 59513);
		}
		else if (suffix == StringTable.a("", 58250))
		{
			result = word.Substring(0, length - 2) + StringTable.a("", 60132);
		}
		else if (suffix == StringTable.a("", 61976))
		{
			result = word.Substring(0, length - 2) + StringTable.a("", 57958);
		}
		else if (suffix == StringTable.a("", 62095))
		{
			result = word.Substring(0, length - 2) + StringTable.a("", 61976);
		}
		else if (suffix == StringTable.a("", 63552))
		{
			result = word.Substring(0, length - 2) + StringTable.a("", 62245);
		}
		else if (suffix == StringTable.a("", 60388))
		{
			result = word.Substring(0, length - 2) + StringTable.a("", 63552);
		}
		else if (suffix == StringTable.a("", 57485))
		{
			result = word.Substring(0, length - 2) + StringTable.a("", 59867);
		}
		else if (suffix == StringTable.a("", 63515))
		{
			result = word.Substring(0, length - 2) + StringTable.a("", 57485);
		}
		else if (suffix == StringTable.a("", 57936))
		{
			result = word.Substring(0, length - 2) + StringTable.a("", 59260);
		}
		else if (suffix == StringTable.a("", 63714))
		{
			result = word.Substring(0, length - 2) + StringTable.a("", 57936);
		}
		else if (suffix == StringTable.a("", 61637))
		{
			result = word.Substring(0, length - 2) + StringTable.a("", 61337);
		}
		else if (suffix == StringTable.a("", 62392))
		{
			result = word.Substring(0, length - 2) + StringTable.a("", 61637);
		}
		else if (suffix == StringTable.a("", 59490))
		{
			result = word.Substring(0, length - 2) + StringTable.a("", 58223);
		}
		else if (suffix == StringTable.a("", 61745))
		{
			result = word.Substring(0, length - 2) + StringTable.a("", 59490);
		}
		else if (suffix == StringTable.a("", 59985))
		{
			// In this pair, entry 61572 is first mapped onto 59985 by the branch below, and 59985
			// is then mapped onto 57544 here. The mapping never goes the other way, so repeated
			// calls do not cycle between the two.
			result = word.Substring(0, length - 2) + StringTable.a("", 57544);
		}
		else if (suffix == StringTable.a("", 61572))
		{
			result = word.Substring(0, length - 2) + StringTable.a("", 59985);
		}
		else if (suffix == StringTable.a("", 58443))
		{
			result = word.Substring(0, length - 2) + StringTable.a("", 62243);
		}
		else if (suffix == StringTable.a("", 60556))
		{
			result = word.Substring(0, length - 2) + StringTable.a("", 58443);
		}
		else if (suffix == StringTable.a("", 58200))
		{
			result = word.Substring(0, length - 2) + StringTable.a("", 57867);
		}
		else if (suffix == StringTable.a("", 60964))
		{
			result = word.Substring(0, length - 2) + StringTable.a("", 58200);
		}
		else if (suffix == StringTable.a("", 58906))
		{
			result = word.Substring(0, length - 2) + StringTable.a("", 61801);
		}
		else if (suffix == StringTable.a("", 61974))
		{
			result = word.Substring(0, length - 2) + StringTable.a("", 58906);
		}
		else if (suffix == StringTable.a("", 60479))
		{
			result = word.Substring(0, length - 2) + StringTable.a("", 57382);
		}
		else if (suffix == StringTable.a("", 57433))
		{
			result = word.Substring(0, length - 2) + StringTable.a("", 60479);
		}
		else if (suffix == StringTable.a("", 58424))
		{
			// The replacement 61098 is also an ending tested by a branch much earlier in the
			// order. A second call on this result therefore takes that earlier branch and not one
			// nearby. This shows that chains can join across distant parts of the list.
			result = word.Substring(0, length - 2) + StringTable.a("", 61098);
		}
		else if (suffix == StringTable.a("", 62523))
		{
			result = word.Substring(0, length - 2) + StringTable.a("", 58424);
		}
		else if (suffix == StringTable.a("", 57831))
		{
			result = word.Substring(0, length - 2) + StringTable.a("", 57730);
		}
		else if (suffix == StringTable.a("", 63367))
		{
			result = word.Substring(0, length - 2) + StringTable.a("", 57831);
		}
		else if (suffix == StringTable.a("", 59933))
		{
			result = word.Substring(0, length - 2) + StringTable.a("", 62695);
		}
		else if (suffix == StringTable.a("", 61085))
		{
			result = word.Substring(0, length - 2) + StringTable.a("", 59933);
		}
		else if (suffix == StringTable.a("", 60431))
		{
			result = word.Substring(0, length - 2) + StringTable.a("", 58147);
		}
		else if (suffix == StringTable.a("", 58096))
		{
			result = word.Substring(0, length - 2) + StringTable.a("", 60431);
		}
		else if (suffix == StringTable.a("", 61374))
		{
			result = word.Substring(0, length - 2) + StringTable.a("", 62726);
		}
		else if (suffix == StringTable.a("", 58197))
		{
			result = word.Substring(0, length - 2) + StringTable.a("", 61374);
		}
		else if (suffix == StringTable.a("", 60353))
		{
			result = word.Substring(0, length - 2) + StringTable.a("", 59635);
		}
		else if (suffix == StringTable.a("", 61831))
		{
			result = word.Substring(0, length - 2) + StringTable.a("", 60353);
		}
		else if (suffix == StringTable.a("", 62506))
		{
			result = word.Substring(0, length - 2) + StringTable.a("", 63693);
		}
		else if (suffix == StringTable.a("", 59829))
		{
			result = word.Substring(0, length - 2) + StringTable.a("", 62506);
		}
		else if (suffix == StringTable.a("", 59953))
		{
			result = word.Substring(0, length - 2) + StringTable.a("", 63689);
		}
		else if (suffix == StringTable.a("", 58118))
		{
			result = word.Substring(0, length - 2) + StringTable.a("", 59953);
		}
		else if (suffix == StringTable.a("", 60809))
		{
			// Unlike their neighbours, this branch and the one after it are not linked to each
			// other: neither one's replacement is the ending the other tests. Each replacement is
			// applied only when its own ending matches.
			result = word.Substring(0, length - 2) + StringTable.a("", 59709);
		}
		else if (suffix == StringTable.a("", 63283))
		{
			result = word.Substring(0, length - 2) + StringTable.a("", 57886);
		}
		else if (suffix == StringTable.a("", 60159))
		{
			result = word.Substring(0, length - 2) + StringTable.a("", 60682);
		}
		else if (suffix == StringTable.a("", 61687))
		{
			result = word.Substring(0, length - 2) + StringTable.a("", 60159);
		}
		else if (suffix == StringTable.a("", 60481))
		{
			result = word.Substring(0, length - 2) + StringTable.a("", 59017);
		}
		else if (suffix == StringTable.a("", 61248))
		{
			result = word.Substring(0, length - 2) + StringTable.a("", 60481);
		}
		else if (suffix == StringTable.a("", 59049))
		{
			result = word.Substring(0, length - 2) + StringTable.a("", 60909);
		}
		else if (suffix == StringTable.a("", 58952))
		{
			result = word.Substring(0, length - 2) + StringTable.a("", 59049);
		}
		else if (suffix == StringTable.a("", 58105))
		{
			result = word.Substring(0, length - 2) + StringTable.a("", 58779);
		}
		else if (suffix == StringTable.a("", 62780))
		{
			result = word.Substring(0, length - 2) + StringTable.a("", 58105);
		}
		else if (suffix == StringTable.a("", 59607))
		{
			result = word.Substring(0, length - 2) + StringTable.a("", 60793);
		}
		else if (suffix == StringTable.a("", 58395))
		{
			result = word.Substring(0, length - 2) + StringTable.a("", 59607);
		}
		else if (suffix == StringTable.a("", 58191))
		{
			// This is an ordinary linked pair. Entry 58048 becomes 58191 in the branch below, and
			// 58191 becomes 58246 here, each time keeping the prefix and swapping only the ending.
			result = word.Substring(0, length - 2) + StringTable.a("", 58246);
		}
		else if (suffix == StringTable.a("", 58048))
		{
			result = word.Substring(0, length - 2) + StringTable.a("", 58191);
		}
		else if (suffix == StringTable.a("", 63202))
		{
			result = word.Substring(0, length - 2) + StringTable.a("", 60648);
		}
		else if (suffix == StringTable.a("", 58356))
		{
			result = word.Substring(0, length - 2) + StringTable.a("", 63202);
		}
		else if (suffix == StringTable.a("", 58692))
		{
			result = word.Substring(0, length - 2) + StringTable.a("", 57707);
		}
		else if (suffix == StringTable.a("", 60592))
		{
			result = word.Substring(0, length - 2) + StringTable.a("", 58692);
		}
		else if (suffix == StringTable.a("", 63272))
		{
			result = word.Substring(0, length - 2) + StringTable.a("", 60100);
		}
		else if (suffix == StringTable.a("", 57590))
		{
			result = word.Substring(0, length - 2) + StringTable.a("", 63272);
		}
		else if (suffix == StringTable.a("", 60664))
		{
			result = word.Substring(0, length - 2) + StringTable.a("", 60978);
		}
		else if (suffix == StringTable.a("", 57389))
		{
			result = word.Substring(0, length - 2) + StringTable.a("", 60664);
		}
		else if (suffix == StringTable.a("", 61289))
		{
			result = word.Substring(0, length - 2) + StringTable.a("", 60322);
		}
		else if (suffix == StringTable.a("", 62759))
		{
			// This is the last pair in the order. A word ending in entry 62759 becomes one ending
			// in 61289, which the branch just above would turn into 60322 on a later call.
			result = word.Substring(0, length - 2) + StringTable.a("", 61289);
		}
		else
		{
			// When no tested ending matches, the parameter itself is returned, so the caller gets
			// back the same string reference it passed in. This covers any ending absent from the
			// table, as well as endings whose branches sit after an earlier branch testing the
			// same entry.
			result = word;
		}
		// There is a single exit point. Every non-null word of two or more characters passes
		// through the whole chain of tests before reaching it.
		return result;
	}
}
