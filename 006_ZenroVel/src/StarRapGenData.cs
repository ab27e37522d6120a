/*
 * Builds fill-in-the-blank rap verses from CSV data. The Load methods fill a word table keyed by
 * category header and two pools of verse templates, full and half length, while collecting every
 * theme they see. GetRablibsData filters both pools by theme and lets RapBuilder pop up to four
 * templates, with alternate lines rhyming and half lines joined into whole ones. It then pairs
 * each blank in each template with random word options, and the returned Raplibs stores the
 * player's picks and rebuilds finished lines. Words and raps must be loaded before themes or
 * verses are requested.
 */
using System.Collections.Generic;
using UnityEngine;
using pellaNo.Utilities;

public class StarRapGenData
{
    public class Rap
    {
        /// <summary>
        /// Null means the template has not been parsed yet. ParsedString and WordCategories both
        /// parse on first read and cache the two results together, so RawString must be set before
        /// either is read, and later changes to RawString are not reflected.
        /// </summary>
        private string parsedString = null;
        private List<string> wordCategories = new List<string>();

        public List<string> Themes { get; set; }
        public HashSet<string> Rhymes { get; set; }
        public string RawString { get; set; }
        public bool HalfLength { get; set; }
        public bool CombinedFromHalves { get; set; }

        public string ParsedString
        {
            get
            {
                if (parsedString == null)
                {
                    GetPieces(out parsedString, out wordCategories);
                }
                return parsedString;
            }
        }

        public List<string> WordCategories
        {
            get
            {
                if (parsedString == null)
                {
                    GetPieces(out parsedString, out wordCategories);
                }
                return wordCategories;
            }
        }

        /// <summary>
        /// Counts the blanks in the template, parsing it first if needed.
        /// </summary>
        public int NumLibs { get { return WordCategories.Count; } }

        /// <summary>
        /// Themes come from the first half and rhymes from the second, since the second half ends
        /// the joined line. The result has no cached parse, so its blanks are found afresh from the
        /// joined RawString.
        /// </summary>
        public static Rap CombineRaps(Rap halfRap1, Rap halfRap2)
        {
            Rap newRap = new Rap()
            {
                Themes = halfRap1.Themes,
                Rhymes = halfRap2.Rhymes,
                RawString = halfRap1.RawString + " " + halfRap2.RawString,
                HalfLength = false,
                CombinedFromHalves = true
            };
            return newRap;
        }

        /// <summary>
        /// Cuts each '{category}' marker down to a lone '}' that serves as the placeholder, and
        /// records the full marker, braces included, in order. Example: 'I eat {food} daily' gives
        /// the parsed string 'I eat } daily' and the categories ['{food}']. A '{' with no closing
        /// '}' ends the scan and leaves the rest of the string untouched.
        /// </summary>
        private void GetPieces(out string parsedString, out List<string> wordCategories)
        {
            wordCategories = new List<string>();
            parsedString = RawString;

            int index = 0;
            while (index < parsedString.Length)
            {
                int leftBracket = parsedString.IndexOf('{', index);
                if (leftBracket >= 0)
                {
                    int rightBracket = parsedString.IndexOf('}', leftBracket + 1);
                    if (rightBracket >= 0)
                    {
                        string wordCategory = parsedString.Substring(leftBracket, rightBracket - leftBracket + 1);
                        // Removes from '{' up to but not including '}', so the '}' now sits at
                        // leftBracket and the next search starts just past it.
                        parsedString = parsedString.Remove(leftBracket, rightBracket - leftBracket);
                        index = leftBracket + 1;

                        wordCategories.Add(wordCategory);
                    }
                    else
                    {
                        break;
                    }
                }
                else
                {
                    break;
                }
            }
        }
    }

    public class Raplibs
    {
        public string theme = string.Empty;
        public List<Line> lines = new List<Line>();

        /// <summary>
        /// Lazily yields every word of every line, in line order.
        /// </summary>
        public IEnumerable<Word> allWords
        {
            get
            {
                foreach (Line l in lines)
                {
                    foreach (Word w in l.words)
                    {
                        yield return w;
                    }
                }
            }
        }

        /// <summary>
        /// Also true when there are no words at all.
        /// </summary>
        public bool AllWordsChosenAtRandom
        {
            get
            {
                foreach (Word word in allWords)
                {
                    if (!word.playerChoseAtRandom) return false;
                }
                return true;
            }
        }

        /// <summary>
        /// Out-of-range indices are ignored, and playerChoseAtRandom is left as it was.
        /// </summary>
        public void SetSelectedWord(int lineIndex, int wordIndex, string word)
        {
            Word selectedWord = GetWord(lineIndex, wordIndex);
            if (selectedWord != null)
            {
                selectedWord.selectedWord = word;
            }
        }

        public string GetSelectedWord(int lineIndex, int wordIndex)
        {
            Word selectedWord = GetWord(lineIndex, wordIndex);
            if (selectedWord != null)
            {
                return selectedWord.selectedWord;
            }
            return string.Empty;
        }

        public Word GetWord(int lineIndex, int wordIndex)
        {
            if (lines.IsValidIndex(lineIndex) && lines[lineIndex].words.IsValidIndex(wordIndex))
            {
                return lines[lineIndex].words[wordIndex];
            }
            return null;
        }

        public int LineCount { get { return lines.Count; } }

        /// <summary>
        /// Each word, in order, replaces the first remaining '}' left by Rap parsing, and an empty
        /// selection shows as '...'. Example: 'I eat } daily' with 'pie' chosen gives 'I eat pie
        /// daily'. lineIndex is not range-checked.
        /// </summary>
        public string BuildCompletedLine(int lineIndex)
        {
            Line line = lines[lineIndex];
            string completedString = line.rap.ParsedString;
            for (int i = 0; i < line.words.Count; ++i)
            {
                int bracket = completedString.IndexOf('}');
                if (bracket >= 0)
                {
                    string word = line.words[i].selectedWord;
                    if (string.IsNullOrEmpty(word)) word = "...";
                    completedString = completedString.Remove(bracket, 1);
                    completedString = completedString.Insert(bracket, word);
                }
            }

            // Bodge to fix capitalisation
            if (completedString.Length > 0 && char.IsLower(completedString[0]))
            {
                completedString = char.ToUpper(completedString[0]) + completedString.Substring(1);
            }

            return completedString;
        }

        public class Word
        {
            public List<string> options = new List<string>();
            public string selectedWord = string.Empty;
            public bool playerChoseAtRandom = false;

            /// <summary>
            /// With no options the selection is emptied, but the word is still flagged as chosen at
            /// random.
            /// </summary>
            public string SetRandomOption()
            {
                if (options.Count == 0)
                {
                    selectedWord = string.Empty;
                }
                else
                {
                    selectedWord = options[Random.Range(0, options.Count)];
                }
                playerChoseAtRandom = true;
                return selectedWord;
            }

            /// <summary>
            /// Returns the index of the first option equal to the selection, or -1 when nothing
            /// matches, as with the initial empty selection.
            /// </summary>
            public int GetSelectedIndex()
            {
                for (int i = 0; i < options.Count; i++)
                {
                    if (options[i] == selectedWord)
                    {
                        return i;
                    }
                }

                return -1;
            }
        }

        public class Line
        {
            public Rap rap;
            public int lineIndex;
            public List<Word> words = new List<Word>();
        }
    }

    private class RapBuilder
    {
        /// <summary>
        /// Fills four line slots. full starts at 1 or 2, because Random.Range on ints excludes the
        /// maximum, and half takes the rest of four. Each slot picks the full pool with chance
        /// full/(full+half) and lowers the matching count; with full=1 and half=3, the first slot
        /// takes a full template one time in four. A second pass joins each half template with
        /// another half from the pool.
        /// </summary>
        public static List<Rap> BuildRap(List<Rap> fullRaps, List<Rap> halfRaps)
        {
            List<Rap> raps = new List<Rap>();

            const int fullLibs = 4;
            int full = Random.Range(1, fullLibs - 1);
            int half = fullLibs - full;

            for (int i = 0; i < fullLibs; ++i)
            {
                HashSet<string> rhyme = new HashSet<string>();
                if (i % 2 == 1)
                {
                    int otherLine = i - 1;
                    if (otherLine >= 0 && otherLine < raps.Count)
                    {
                        rhyme = raps[otherLine].Rhymes;
                    }
                }

                Rap newRap = null;

                // If the chosen pool has no usable template, PopRandomRap falls back to the other
                // pool, so the count lowered below follows the template's own length rather than
                // the pool that was picked.
                if (Random.Range(0, full + half) < full)
                {
                    newRap = PopRandomRap(fullRaps, halfRaps, rhyme);
                    if (newRap != null)
                    {
                        raps.Add(newRap);
                    }
                }
                else
                {
                    newRap = PopRandomRap(halfRaps, fullRaps, rhyme);
                    if (newRap != null)
                    {
                        raps.Add(newRap);
                    }
                }
                if (newRap != null)
                {
                    if (newRap.CombinedFromHalves || newRap.HalfLength)
                    {
                        half--;
                    }
                    else
                    {
                        full--;
                    }
                }
            }

            for (int i = 0; i < raps.Count; ++i)
            {
                Rap rap = raps[i];
                if (rap.HalfLength)
                {
                    // Pops a second half to put in front. If the current half has no blanks, the
                    // partner must have one, so the joined line offers at least one blank. If no
                    // suitable half remains, the half line stays as it is.
                    Rap fullRap = PopRandomRap(halfRaps, rap.NumLibs == 0);
                    if (fullRap != null)
                    {
                        rap = Rap.CombineRaps(fullRap, rap);
                        raps[i] = rap;
                    }
                }
            }

            return raps;
        }

        /// <summary>
        /// Tries four sources in order: a rhyming template from list, a rhyming one from
        /// backupList, any template with a blank from list, then any from backupList. Returns null
        /// only when all four fail.
        /// </summary>
        private static Rap PopRandomRap(List<Rap> list, List<Rap> backupList, HashSet<string> rhyme)
        {
            Rap rap = PopRandomRap(list, rhyme);
            if (rap == null && backupList != null)
            {
                rap = PopRandomRap(backupList, rhyme);
            }
            if (rap == null)
            {
                rap = PopRandomRap(list, true);
                if (rap == null)
                {
                    rap = PopRandomRap(backupList, true);
                }
            }
            return rap;
        }

        private static Rap PopRandomRap(List<Rap> list, HashSet<string> rhyme)
        {
            if (rhyme == null)
            {
                return null;
            }

            // The candidates are a separate list, so the chosen template is removed from list
            // explicitly; this keeps a template from appearing twice in one verse.
            List<Rap> rhymeList = BuildRhymeList(list, rhyme);

            Rap chosenRap = PopRandomRap(rhymeList);
            if (chosenRap != null)
            {
                list.Remove(chosenRap);
            }
            return chosenRap;
        }

        /// <summary>
        /// Removes and returns a uniformly random entry, or null for a null or empty list.
        /// </summary>
        private static Rap PopRandomRap(List<Rap> list)
        {
            if (list == null || list.Count == 0)
            {
                return null;
            }

            int randomIndex = Random.Range(0, list.Count);
            Rap randomRap = list[randomIndex];
            list.RemoveAt(randomIndex);
            return randomRap;
        }

        /// <summary>
        /// When blanks are required, only templates with NumLibs above zero are candidates;
        /// checking this parses any template not yet parsed.
        /// </summary>
        private static Rap PopRandomRap(List<Rap> list, bool mustHaveBlank)
        {
            if (!mustHaveBlank)
            {
                return PopRandomRap(list);
            }

            List<Rap> raps = new List<Rap>();
            list.ForEach(r =>
            {
                if (r.NumLibs > 0)
                {
                    raps.Add(r);
                }
            });

            Rap chosenRap = PopRandomRap(raps);
            if (chosenRap != null)
            {
                list.Remove(chosenRap);
            }

            return chosenRap;
        }

        /// <summary>
        /// An empty rhyme set returns a copy of the whole list; otherwise only templates sharing at
        /// least one rhyme key with the set are kept.
        /// </summary>
        private static List<Rap> BuildRhymeList(List<Rap> list, HashSet<string> rhyme)
        {
            if (rhyme == null || rhyme.Count == 0)
            {
                return new List<Rap>(list);
            }

            List<Rap> matchingRaps = new List<Rap>();
            list.ForEach(r =>
            {
                if (r.Rhymes.Overlaps(rhyme))
                {
                    matchingRaps.Add(r);
                }
            });

            return matchingRaps;
        }

        /// <summary>
        /// Joins the rhyme keys with commas and no spaces, in set enumeration order; an empty set
        /// gives an empty string.
        /// </summary>
        private static string RhymesToString(HashSet<string> rhymes)
        {
            string rhymeString = string.Empty;
            foreach (string rhyme in rhymes)
            {
                if (!string.IsNullOrEmpty(rhymeString))
                {
                    rhymeString += ',';
                }
                rhymeString += rhyme;
            }
            return rhymeString;
        }
    }

    private List<string> themes = new List<string>();
    private List<Rap> allRaps = new List<Rap>();
    private List<Rap> allHalfRaps = new List<Rap>();
    /// <summary>
    /// Maps each category header to its word list. Template categories keep their braces, so a
    /// blank finds words only when the header is spelled the same way, braces included, e.g.
    /// '{food}'.
    /// </summary>
    private Dictionary<string, List<string>> words = new Dictionary<string, List<string>>();

    public void LoadWordsFromCSV(string path)
    {
        TextAsset csvTextAsset = StarResources.Load<TextAsset>(path, string.Empty);
        if (csvTextAsset == null)
        {
            return;
        }

        LoadWordsFromTextAsset(csvTextAsset);
    }

    public void LoadWordsFromTextAsset(TextAsset rapGenCsv)
    {
        if (rapGenCsv == null)
        {
            return;
        }

        // Needs at least a header row. Each header gets one list, added both to dataByColumn and
        // to words, so filling a column fills the dictionary. A header that is repeated, or
        // already loaded by an earlier call, makes Dictionary.Add throw.
        List<List<string>> data = gtCSV.GetCSVDataFromTextAsset(rapGenCsv);

        // the first row should be the category names
        List<List<string>> dataByColumn = new List<List<string>>();
        foreach (string category in data[0])
        {
            List<string> list = new List<string>();
            dataByColumn.Add(list);
            words.Add(category, list);
        }

        // the rest of the rows are words, so let's split them into columns to group them by category
        for (int row = 1; row < data.Count; row++)
        {
            List<string> wordsInRow = data[row];
            for (int col = 0; col < wordsInRow.Count; col++)
            {
                // Empty cells are skipped, so columns may end up with different lengths; a row
                // must not have more cells than the header row.
                if (wordsInRow[col] != string.Empty)
                {
                    dataByColumn[col].Add(wordsInRow[col]);
                }
            }
        }
    }

    public void LoadRapsFromCSV(string path)
    {
        TextAsset csvTextAsset = StarResources.Load<TextAsset>(path, string.Empty);
        if (csvTextAsset == null)
        {
            return;
        }

        LoadRapsFromTextAsset(csvTextAsset);
    }

    public void LoadRapsFromTextAsset(TextAsset rapGenCsv)
    {
        if (rapGenCsv == null)
        {
            return;
        }

        char[] splitter = { ' ', ',' };
        List<List<string>> data = gtCSV.GetCSVDataFromTextAsset(rapGenCsv);

        // parse the CSV line by line and create a Rap object for each line
        for (int row = 1; row < data.Count; row++)
        {
            List<string> rapData = data[row];
            Rap newRap = new Rap();
            newRap.Themes = new List<string>(rapData[0].Split(splitter, System.StringSplitOptions.RemoveEmptyEntries));
            newRap.Rhymes = new HashSet<string>(rapData[1].Split(splitter, System.StringSplitOptions.RemoveEmptyEntries));
            newRap.HalfLength = (rapData[2] == "half");
            newRap.RawString = rapData[3];
            if (newRap.HalfLength)
            {
                allHalfRaps.Add(newRap);
            }
            else
            {
                allRaps.Add(newRap);
            }

            // Each theme is kept once, in the order first seen.
            foreach (string theme in newRap.Themes)
            {
                if (!themes.Contains(theme))
                {
                    themes.Add(theme);
                }
            }
        }
    }

    /// <summary>
    /// A negative count returns all themes. Otherwise it draws up to numThemes distinct themes at
    /// random without replacement: with 5 themes loaded, asking for 3 gives 3 different ones, and
    /// asking for 8 gives all 5 in random order.
    /// </summary>
    public List<string> GetThemes(int numThemes)
    {
        if (numThemes < 0)
        {
            return new List<string>(themes);
        }

        List<string> themeOptions = new List<string>();
        List<string> remainingThemes = new List<string>(themes);

        while (numThemes > 0 && remainingThemes.Count > 0)
        {
            int index = UnityEngine.Random.Range(0, remainingThemes.Count);

            themeOptions.Add(remainingThemes[index]);
            remainingThemes.RemoveAt(index);

            --numThemes;
        }

        return themeOptions;
    }

    public string GetRandomTheme()
    {
        // Needs at least one loaded theme; with none, index 0 of an empty list throws.
        return themes[UnityEngine.Random.Range(0, themes.Count)];
    }

    /// <summary>
    /// Returns up to numWords distinct entries of the category's list in random order; an unknown
    /// category gives an empty list.
    /// </summary>
    public List<string> GetWordsForCategory(string category, int numWords)
    {
        List<string> categoryOptions = new List<string>();

        List<string> list = null;
        if (words.TryGetValue(category, out list))
        {
            // make a copy of the list for this category because we're going to be removing words from it
            list = new List<string>(list);

            while (numWords > 0 && list.Count > 0)
            {
                int index = UnityEngine.Random.Range(0, list.Count);

                categoryOptions.Add(list[index]);
                list.RemoveAt(index);

                --numWords;
            }
        }

        return categoryOptions;
    }

    private List<Rap> GetRapsForTheme(List<Rap> list, string theme)
    {
        List<Rap> result = new List<Rap>(list.Count);

        foreach (Rap rap in list)
        {
            if (rap.Themes.Contains(theme))
            {
                result.Add(rap);
            }
        }

        return result;
    }

    /// <summary>
    /// The filtered lists are new copies, so the removals inside BuildRap never deplete allRaps or
    /// allHalfRaps.
    /// </summary>
    private List<Rap> GetRapList(string theme)
    {
        List<Rap> raps = RapBuilder.BuildRap(GetRapsForTheme(allRaps, theme), GetRapsForTheme(allHalfRaps, theme));

        return raps;
    }

    /// <summary>
    /// The number of lines is whatever RapBuilder returns, at most four. Each blank gets its own
    /// draw of up to numWordOptions options, and every selection starts empty, so
    /// BuildCompletedLine shows '...' until a word is picked.
    /// </summary>
    public Raplibs GetRablibsData(string theme, int numLines, int numWordOptions)
    {
        Raplibs rapliblists = new Raplibs();
        rapliblists.theme = theme;
        rapliblists.lines = new List<Raplibs.Line>();

        int lineIndex = 0;
        List<Rap> raps = GetRapList(theme);
        foreach (Rap rap in raps)
        {
            Raplibs.Line line = new Raplibs.Line();
            line.lineIndex = lineIndex;
            line.rap = rap;
            line.words = new List<Raplibs.Word>();

            foreach (string category in rap.WordCategories)
            {
                Raplibs.Word word = new Raplibs.Word();
                word.options.AddRange(GetWordsForCategory(category, numWordOptions));
                line.words.Add(word);
            }

            rapliblists.lines.Add(line);
            ++lineIndex;
        }

        return rapliblists;
    }

    public void TestForErrors()
    {
        List<Rap> rapsToTest = new List<Rap>();
        rapsToTest.AddRange(allRaps);
        rapsToTest.AddRange(allHalfRaps);

        // Reading WordCategories parses and caches every loaded template, and each category is
        // looked up in the word table.
        foreach (Rap rap in rapsToTest)
        {
            foreach (string wordCategory in rap.WordCategories)
            {
                List<string> list = null;
                words.TryGetValue(wordCategory, out list);
            }
        }
    }
}
