/*
 * Rewrites a caller's string in place, through a ref parameter, by running one of two fixed chains
 * of substring replacements. Every search and replacement text comes from EncodedStrings.Get by an
 * integer key. Two containment tests choose the chain. Text that holds either of two markers
 * (ignoring case) and also a third substring gets the first chain. Text that holds neither marker
 * but has a fourth substring first found after its opening character gets the second chain. Each
 * replacement reads the previous one's output, so step order decides the result, and any exception
 * silently stops the work wherever it had reached.
 */
using System;
using System.Windows.Forms;

namespace WelneLix
{
    /// <summary>
    /// The main window of the application.
    /// </summary>
    public partial class MainWindow : Form
    {
        /// <summary>
        /// Because text is passed by ref, the caller sees each assignment as soon as it happens,
        /// including a partial result if a later step throws. When no gate matches, text comes back
        /// untouched. A null text makes the first IndexOf throw, the catch below absorbs it, and
        /// the caller gets null back.
        /// </summary>
        private void ReplaceSpecialCharacters(ref string text)
        {
        	// The whole body sits inside this try, so no failure in a lookup or a replacement
        	// reaches the caller. The cost is that a failure midway leaves text only partly
        	// converted, with nothing to show for it.
        	try
			{
				// flag is true only when neither marker occurs anywhere from index 0. The
				// comparison is ordinal and ignores case, so an upper-case and a lower-case
				// spelling of a marker both count as present. The negated test below sends text
				// with at least one marker toward the first chain.
				bool flag = text.IndexOf(EncodedStrings.Get(35539), 0, StringComparison.OrdinalIgnoreCase) < 0 && text.IndexOf(EncodedStrings.Get(7477), 0, StringComparison.OrdinalIgnoreCase) < 0;
				if (!flag)
				{
					// flag is reused here, and true now means the third substring is absent. This
					// IndexOf overload takes no comparison argument, so it is culture-sensitive
					// and case-sensitive, unlike the marker test above. Text that has a marker but
					// lacks this substring falls through unchanged.
					flag = (text.IndexOf(EncodedStrings.Get(35560), 0) < 0);
					if (!flag)
					{
						// First chain. Each Replace call swaps every occurrence of one search
						// text, ordinally and case-sensitively, and the next call works on that
						// output. Calls that pass "" as the new value delete their search text
						// outright.
						text = text.Replace(EncodedStrings.Get(35563), "");
						text = text.Replace(EncodedStrings.Get(35576), EncodedStrings.Get(35589));
						text = text.Replace(EncodedStrings.Get(35592), EncodedStrings.Get(35605));
						text = text.Replace(EncodedStrings.Get(35608), EncodedStrings.Get(35621));
						text = text.Replace(EncodedStrings.Get(35624), EncodedStrings.Get(35637));
						text = text.Replace(EncodedStrings.Get(35640), EncodedStrings.Get(35653));
						text = text.Replace(EncodedStrings.Get(35656), EncodedStrings.Get(35669));
						text = text.Replace(EncodedStrings.Get(35672), EncodedStrings.Get(35685));
						text = text.Replace(EncodedStrings.Get(35688), EncodedStrings.Get(35701));
						text = text.Replace(EncodedStrings.Get(35704), EncodedStrings.Get(35717));
						text = text.Replace(EncodedStrings.Get(35720), EncodedStrings.Get(35733));
						text = text.Replace(EncodedStrings.Get(35736), EncodedStrings.Get(35749));
						text = text.Replace(EncodedStrings.Get(35752), EncodedStrings.Get(35765));
						// This deletion can join the characters on either side into a match for a
						// later search in this chain, so moving it earlier or later can change the
						// final text.
						text = text.Replace(EncodedStrings.Get(35768), "");
						text = text.Replace(EncodedStrings.Get(35781), EncodedStrings.Get(35794));
						text = text.Replace(EncodedStrings.Get(35797), EncodedStrings.Get(35810));
						text = text.Replace(EncodedStrings.Get(35813), EncodedStrings.Get(35826));
						text = text.Replace(EncodedStrings.Get(35829), EncodedStrings.Get(35842));
						text = text.Replace(EncodedStrings.Get(35845), EncodedStrings.Get(35858));
						text = text.Replace(EncodedStrings.Get(35861), EncodedStrings.Get(35874));
						text = text.Replace(EncodedStrings.Get(35877), EncodedStrings.Get(35890));
						text = text.Replace(EncodedStrings.Get(35893), EncodedStrings.Get(35906));
						text = text.Replace(EncodedStrings.Get(35909), EncodedStrings.Get(35922));
						text = text.Replace(EncodedStrings.Get(35925), EncodedStrings.Get(35938));
						text = text.Replace(EncodedStrings.Get(35941), EncodedStrings.Get(35954));
						text = text.Replace(EncodedStrings.Get(35957), EncodedStrings.Get(35970));
						text = text.Replace(EncodedStrings.Get(35973), EncodedStrings.Get(35986));
						text = text.Replace(EncodedStrings.Get(35989), EncodedStrings.Get(36002));
						text = text.Replace(EncodedStrings.Get(36005), EncodedStrings.Get(36018));
						text = text.Replace(EncodedStrings.Get(36021), EncodedStrings.Get(36034));
						text = text.Replace(EncodedStrings.Get(36037), EncodedStrings.Get(36050));
						text = text.Replace(EncodedStrings.Get(36053), EncodedStrings.Get(36066));
						text = text.Replace(EncodedStrings.Get(36069), EncodedStrings.Get(36082));
						text = text.Replace(EncodedStrings.Get(36085), EncodedStrings.Get(36098));
						text = text.Replace(EncodedStrings.Get(36101), EncodedStrings.Get(36114));
						text = text.Replace(EncodedStrings.Get(36117), EncodedStrings.Get(36130));
						text = text.Replace(EncodedStrings.Get(36133), EncodedStrings.Get(36146));
						text = text.Replace(EncodedStrings.Get(36149), EncodedStrings.Get(36162));
						text = text.Replace(EncodedStrings.Get(36165), EncodedStrings.Get(36178));
						text = text.Replace(EncodedStrings.Get(36181), EncodedStrings.Get(36194));
						text = text.Replace(EncodedStrings.Get(36197), EncodedStrings.Get(36210));
						text = text.Replace(EncodedStrings.Get(36213), EncodedStrings.Get(36226));
						text = text.Replace(EncodedStrings.Get(36229), EncodedStrings.Get(36242));
						text = text.Replace(EncodedStrings.Get(36245), EncodedStrings.Get(36258));
						text = text.Replace(EncodedStrings.Get(36261), EncodedStrings.Get(36274));
						text = text.Replace(EncodedStrings.Get(36277), EncodedStrings.Get(36290));
						text = text.Replace(EncodedStrings.Get(36293), EncodedStrings.Get(36306));
						text = text.Replace(EncodedStrings.Get(36309), EncodedStrings.Get(36322));
						text = text.Replace(EncodedStrings.Get(36325), EncodedStrings.Get(36338));
						// Many replacement values from here to the end of this run are also
						// written as replacements by the second chain, so both chains map
						// different inputs onto the same output texts. Changing one of these keys
						// changes the output of both paths.
						text = text.Replace(EncodedStrings.Get(36341), EncodedStrings.Get(36354));
						text = text.Replace(EncodedStrings.Get(36357), EncodedStrings.Get(36370));
						text = text.Replace(EncodedStrings.Get(36373), EncodedStrings.Get(36386));
						text = text.Replace(EncodedStrings.Get(36389), EncodedStrings.Get(36402));
						text = text.Replace(EncodedStrings.Get(36405), EncodedStrings.Get(36418));
						text = text.Replace(EncodedStrings.Get(36421), EncodedStrings.Get(36434));
						text = text.Replace(EncodedStrings.Get(36437), "");
						text = text.Replace(EncodedStrings.Get(36450), EncodedStrings.Get(36463));
						text = text.Replace(EncodedStrings.Get(36466), EncodedStrings.Get(36479));
						text = text.Replace(EncodedStrings.Get(36482), EncodedStrings.Get(36495));
						text = text.Replace(EncodedStrings.Get(36498), EncodedStrings.Get(36511));
						text = text.Replace(EncodedStrings.Get(36514), EncodedStrings.Get(36527));
						text = text.Replace(EncodedStrings.Get(36530), EncodedStrings.Get(36543));
						text = text.Replace(EncodedStrings.Get(36546), EncodedStrings.Get(36559));
						text = text.Replace(EncodedStrings.Get(36562), EncodedStrings.Get(36575));
						text = text.Replace(EncodedStrings.Get(36578), EncodedStrings.Get(36591));
						text = text.Replace(EncodedStrings.Get(36594), EncodedStrings.Get(36607));
						text = text.Replace(EncodedStrings.Get(36610), EncodedStrings.Get(36623));
						text = text.Replace(EncodedStrings.Get(36626), EncodedStrings.Get(36639));
						text = text.Replace(EncodedStrings.Get(36642), EncodedStrings.Get(36655));
						text = text.Replace(EncodedStrings.Get(36658), EncodedStrings.Get(36671));
						text = text.Replace(EncodedStrings.Get(36674), EncodedStrings.Get(36687));
						text = text.Replace(EncodedStrings.Get(36690), EncodedStrings.Get(36703));
						text = text.Replace(EncodedStrings.Get(36706), EncodedStrings.Get(36719));
						text = text.Replace(EncodedStrings.Get(36722), EncodedStrings.Get(36735));
						text = text.Replace(EncodedStrings.Get(36738), EncodedStrings.Get(36751));
						text = text.Replace(EncodedStrings.Get(36754), EncodedStrings.Get(36767));
						text = text.Replace(EncodedStrings.Get(36770), EncodedStrings.Get(36783));
						text = text.Replace(EncodedStrings.Get(36786), EncodedStrings.Get(36799));
						text = text.Replace(EncodedStrings.Get(36802), EncodedStrings.Get(36815));
						text = text.Replace(EncodedStrings.Get(36818), EncodedStrings.Get(36831));
						text = text.Replace(EncodedStrings.Get(36834), EncodedStrings.Get(36847));
						text = text.Replace(EncodedStrings.Get(36850), EncodedStrings.Get(36863));
						text = text.Replace(EncodedStrings.Get(36866), EncodedStrings.Get(36879));
						text = text.Replace(EncodedStrings.Get(36882), EncodedStrings.Get(36895));
						text = text.Replace(EncodedStrings.Get(36898), EncodedStrings.Get(36911));
						text = text.Replace(EncodedStrings.Get(36914), EncodedStrings.Get(36927));
						text = text.Replace(EncodedStrings.Get(36930), EncodedStrings.Get(36943));
						text = text.Replace(EncodedStrings.Get(36946), EncodedStrings.Get(36959));
						text = text.Replace(EncodedStrings.Get(36962), EncodedStrings.Get(36975));
						text = text.Replace(EncodedStrings.Get(36978), EncodedStrings.Get(36991));
						text = text.Replace(EncodedStrings.Get(36994), EncodedStrings.Get(37007));
						text = text.Replace(EncodedStrings.Get(37010), EncodedStrings.Get(37023));
						text = text.Replace(EncodedStrings.Get(37026), EncodedStrings.Get(37039));
						text = text.Replace(EncodedStrings.Get(37042), EncodedStrings.Get(37055));
						text = text.Replace(EncodedStrings.Get(37058), EncodedStrings.Get(37071));
						text = text.Replace(EncodedStrings.Get(37074), EncodedStrings.Get(37087));
						text = text.Replace(EncodedStrings.Get(37090), EncodedStrings.Get(37109));
						// These two deletions close out the run. The second removes the same key
						// that the second chain writes as a replacement in its opening step.
						text = text.Replace(EncodedStrings.Get(37112), "");
						text = text.Replace(EncodedStrings.Get(37131), "");
						// Last step of the first chain. Its search key is one the second chain
						// writes as a replacement value. Because it runs after every other step
						// here, nothing in this chain can rewrite its output.
						text = text.Replace(EncodedStrings.Get(5836), EncodedStrings.Get(26688));
					}
				}
				else
				{
					// Reached only when neither marker occurs. The test is <= 0, so a first match
					// at index 0 does not count. Worked example: text that starts with this
					// substring gets 0 back, so flag becomes true and the chain is skipped, even
					// if the substring appears again further on. The same text with one character
					// in front gets 1 back, and the chain runs.
					flag = (text.IndexOf(EncodedStrings.Get(31039), 0) <= 0);
					// Inverted flag: the second chain runs only when the first match sits at index
					// 1 or later.
					if (!flag)
					{
						// Second chain. Its opening step writes the key that the first chain
						// deletes near its end. Many later steps map their own search texts onto
						// replacement keys shared with the first chain.
						text = text.Replace(EncodedStrings.Get(37134), EncodedStrings.Get(37131));
						text = text.Replace(EncodedStrings.Get(37145), EncodedStrings.Get(36354));
						text = text.Replace(EncodedStrings.Get(37156), EncodedStrings.Get(36370));
						text = text.Replace(EncodedStrings.Get(37167), EncodedStrings.Get(36386));
						text = text.Replace(EncodedStrings.Get(37178), EncodedStrings.Get(36402));
						text = text.Replace(EncodedStrings.Get(37189), EncodedStrings.Get(36418));
						text = text.Replace(EncodedStrings.Get(37200), EncodedStrings.Get(36434));
						text = text.Replace(EncodedStrings.Get(37211), EncodedStrings.Get(36463));
						text = text.Replace(EncodedStrings.Get(37222), EncodedStrings.Get(36479));
						text = text.Replace(EncodedStrings.Get(37233), EncodedStrings.Get(36495));
						text = text.Replace(EncodedStrings.Get(37244), EncodedStrings.Get(36511));
						text = text.Replace(EncodedStrings.Get(37255), EncodedStrings.Get(36527));
						// Deletions in this chain are mixed in among the mappings. A removal can
						// bring two fragments together into a match for a search further down the
						// chain.
						text = text.Replace(EncodedStrings.Get(37266), "");
						text = text.Replace(EncodedStrings.Get(37277), EncodedStrings.Get(36591));
						text = text.Replace(EncodedStrings.Get(37288), EncodedStrings.Get(36607));
						text = text.Replace(EncodedStrings.Get(37299), EncodedStrings.Get(36623));
						text = text.Replace(EncodedStrings.Get(37310), EncodedStrings.Get(36639));
						text = text.Replace(EncodedStrings.Get(37321), EncodedStrings.Get(36655));
						text = text.Replace(EncodedStrings.Get(37332), EncodedStrings.Get(36671));
						text = text.Replace(EncodedStrings.Get(37343), "");
						text = text.Replace(EncodedStrings.Get(37354), EncodedStrings.Get(36703));
						text = text.Replace(EncodedStrings.Get(37365), EncodedStrings.Get(36719));
						text = text.Replace(EncodedStrings.Get(37376), EncodedStrings.Get(36226));
						text = text.Replace(EncodedStrings.Get(37387), EncodedStrings.Get(36735));
						text = text.Replace(EncodedStrings.Get(37398), EncodedStrings.Get(36751));
						text = text.Replace(EncodedStrings.Get(37409), EncodedStrings.Get(36767));
						text = text.Replace(EncodedStrings.Get(37420), EncodedStrings.Get(36783));
						text = text.Replace(EncodedStrings.Get(37431), EncodedStrings.Get(36799));
						text = text.Replace(EncodedStrings.Get(37442), EncodedStrings.Get(36815));
						text = text.Replace(EncodedStrings.Get(37453), EncodedStrings.Get(36831));
						text = text.Replace(EncodedStrings.Get(37464), EncodedStrings.Get(37131));
						text = text.Replace(EncodedStrings.Get(37475), EncodedStrings.Get(36863));
						text = text.Replace(EncodedStrings.Get(37486), EncodedStrings.Get(36879));
						text = text.Replace(EncodedStrings.Get(37497), EncodedStrings.Get(36895));
						text = text.Replace(EncodedStrings.Get(37508), EncodedStrings.Get(36911));
						text = text.Replace(EncodedStrings.Get(37519), EncodedStrings.Get(36927));
						text = text.Replace(EncodedStrings.Get(37530), EncodedStrings.Get(36943));
						text = text.Replace(EncodedStrings.Get(37541), "");
						text = text.Replace(EncodedStrings.Get(37552), EncodedStrings.Get(36975));
						text = text.Replace(EncodedStrings.Get(37563), EncodedStrings.Get(36991));
						text = text.Replace(EncodedStrings.Get(37574), EncodedStrings.Get(37007));
						text = text.Replace(EncodedStrings.Get(37585), EncodedStrings.Get(37023));
						text = text.Replace(EncodedStrings.Get(37596), EncodedStrings.Get(37039));
						text = text.Replace(EncodedStrings.Get(37607), EncodedStrings.Get(37087));
						// A run of deletions that works on text already changed by every mapping
						// above. Reordering them against those mappings can change which
						// occurrences still exist when they run.
						text = text.Replace(EncodedStrings.Get(37618), "");
						text = text.Replace(EncodedStrings.Get(37629), "");
						text = text.Replace(EncodedStrings.Get(37640), "");
						text = text.Replace(EncodedStrings.Get(37651), "");
						text = text.Replace(EncodedStrings.Get(37662), "");
						text = text.Replace(EncodedStrings.Get(37673), "");
						text = text.Replace(EncodedStrings.Get(37684), "");
						text = text.Replace(EncodedStrings.Get(37695), EncodedStrings.Get(35733));
						text = text.Replace(EncodedStrings.Get(37706), "");
						text = text.Replace(EncodedStrings.Get(37717), "");
						// From here on, some replacement values are keys used elsewhere in this
						// method as search texts or gate texts. So this chain's output can contain
						// substrings its input lacked.
						text = text.Replace(EncodedStrings.Get(37728), EncodedStrings.Get(15302));
						text = text.Replace(EncodedStrings.Get(37739), "");
						text = text.Replace(EncodedStrings.Get(37750), "");
						text = text.Replace(EncodedStrings.Get(37761), "");
						text = text.Replace(EncodedStrings.Get(37772), "");
						text = text.Replace(EncodedStrings.Get(37783), "");
						text = text.Replace(EncodedStrings.Get(37794), "");
						text = text.Replace(EncodedStrings.Get(37805), "");
						text = text.Replace(EncodedStrings.Get(37816), "");
						text = text.Replace(EncodedStrings.Get(37827), "");
						text = text.Replace(EncodedStrings.Get(37838), EncodedStrings.Get(35986));
						text = text.Replace(EncodedStrings.Get(37849), "");
						text = text.Replace(EncodedStrings.Get(37860), "");
						text = text.Replace(EncodedStrings.Get(37871), "");
						text = text.Replace(EncodedStrings.Get(37882), EncodedStrings.Get(37893));
						text = text.Replace(EncodedStrings.Get(37896), EncodedStrings.Get(5833));
						text = text.Replace(EncodedStrings.Get(37907), EncodedStrings.Get(37918));
						text = text.Replace(EncodedStrings.Get(37921), EncodedStrings.Get(37932));
						// Writes the key that the first chain's final step searches for and
						// rewrites.
						text = text.Replace(EncodedStrings.Get(37935), EncodedStrings.Get(5836));
						text = text.Replace(EncodedStrings.Get(37946), EncodedStrings.Get(37957));
						text = text.Replace(EncodedStrings.Get(37962), EncodedStrings.Get(37973));
						text = text.Replace(EncodedStrings.Get(37976), EncodedStrings.Get(30801));
						text = text.Replace(EncodedStrings.Get(37987), EncodedStrings.Get(37998));
						text = text.Replace(EncodedStrings.Get(38001), EncodedStrings.Get(38012));
						text = text.Replace(EncodedStrings.Get(38015), EncodedStrings.Get(38026));
						// Writes the key that was tested before entering this chain. A later call
						// on the result can therefore find that substring at a position where this
						// call did not.
						text = text.Replace(EncodedStrings.Get(38029), EncodedStrings.Get(31039));
						text = text.Replace(EncodedStrings.Get(38040), EncodedStrings.Get(33392));
						text = text.Replace(EncodedStrings.Get(38051), EncodedStrings.Get(30813));
						text = text.Replace(EncodedStrings.Get(38062), EncodedStrings.Get(30804));
						// Writes the key tested by the first chain's inner check. That check only
						// matters when a marker is present, and this branch was entered because
						// both markers were absent before any step ran.
						text = text.Replace(EncodedStrings.Get(38073), EncodedStrings.Get(35560));
						text = text.Replace(EncodedStrings.Get(38084), EncodedStrings.Get(30807));
						text = text.Replace(EncodedStrings.Get(38095), EncodedStrings.Get(38106));
						text = text.Replace(EncodedStrings.Get(38109), EncodedStrings.Get(38120));
						text = text.Replace(EncodedStrings.Get(38123), EncodedStrings.Get(38134));
						text = text.Replace(EncodedStrings.Get(38137), "");
						text = text.Replace(EncodedStrings.Get(38148), EncodedStrings.Get(38159));
						text = text.Replace(EncodedStrings.Get(38162), EncodedStrings.Get(38173));
						text = text.Replace(EncodedStrings.Get(38176), EncodedStrings.Get(36098));
						text = text.Replace(EncodedStrings.Get(38187), EncodedStrings.Get(38198));
						text = text.Replace(EncodedStrings.Get(38201), EncodedStrings.Get(38212));
						text = text.Replace(EncodedStrings.Get(38215), EncodedStrings.Get(38226));
						text = text.Replace(EncodedStrings.Get(38229), EncodedStrings.Get(38240));
						text = text.Replace(EncodedStrings.Get(38243), EncodedStrings.Get(38254));
						text = text.Replace(EncodedStrings.Get(38257), EncodedStrings.Get(36290));
						// Repeats a search and replacement pair applied earlier in this chain. By
						// this point it can only match occurrences created by the steps in
						// between.
						text = text.Replace(EncodedStrings.Get(37431), EncodedStrings.Get(36799));
						text = text.Replace(EncodedStrings.Get(38268), EncodedStrings.Get(38279));
						text = text.Replace(EncodedStrings.Get(38282), EncodedStrings.Get(38293));
						text = text.Replace(EncodedStrings.Get(38296), EncodedStrings.Get(38307));
						text = text.Replace(EncodedStrings.Get(38310), EncodedStrings.Get(38321));
						text = text.Replace(EncodedStrings.Get(38324), EncodedStrings.Get(38335));
						text = text.Replace(EncodedStrings.Get(38338), EncodedStrings.Get(38349));
						text = text.Replace(EncodedStrings.Get(38352), EncodedStrings.Get(38363));
						text = text.Replace(EncodedStrings.Get(38366), EncodedStrings.Get(38377));
						text = text.Replace(EncodedStrings.Get(38380), EncodedStrings.Get(38391));
						text = text.Replace(EncodedStrings.Get(38394), EncodedStrings.Get(38405));
						text = text.Replace(EncodedStrings.Get(38408), EncodedStrings.Get(36543));
						text = text.Replace(EncodedStrings.Get(38419), EncodedStrings.Get(38430));
						// Repeats the pair applied a little above, as the final step, so it
						// catches only occurrences produced by the replacements since then.
						text = text.Replace(EncodedStrings.Get(38148), EncodedStrings.Get(38159));
					}
				}
			}
			catch
			{
			}
        }
    }
}
