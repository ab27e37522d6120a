/*
 * Holds a lyric video's words with their times, its per-line settings and its stickers, and reads
 * and writes all of it as XML. Lyrics are kept in the order they were added and the lookups scan
 * that list, so the first lyric of a line in list order gives the line's start time. Line settings
 * are grown on demand by LineSetting, so any non-negative index returns an entry.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Xml.Serialization;

[System.Serializable]
public class LyricVideoData
{
    #region properties

    public List<Lyric> lyrics = new List<Lyric>();
    public List<LineSettings> lineSettings = new List<LineSettings>();
    public List<Sticker> stickers = new List<Sticker>();

    #endregion

    #region static methods

    public static LyricVideoData Load(string path)
    {
        return Load(new StreamReader(path));
    }

    public static LyricVideoData LoadFromString(string str)
    {
        StringReader sr = new StringReader(str);
        return Load(new StringReader(str));
    }

    private static LyricVideoData Load(TextReader stream)
    {
        XmlSerializer serializer = new XmlSerializer(typeof(LyricVideoData));
        XmlReaderSettings readerSettings = new XmlReaderSettings();
        // No external resources are resolved while the XML is parsed.
        readerSettings.XmlResolver = null;
        LyricVideoData data = (LyricVideoData)serializer.Deserialize(XmlReader.Create(stream, readerSettings));
        stream.Close();
        return data;
    }

    public void Save(string path)
    {
        // File.Create replaces any existing file at the path.
        FileStream stream = File.Create(path);
        XmlSerializer serializer = new XmlSerializer(typeof(LyricVideoData));
        serializer.Serialize(stream, this);
        stream.Close();
    }

    // Caution: does not sort
    public void Add(int lineIndex, string word, float time)
    {
        Lyric lyric = new Lyric();
        lyric.lineIndex = lineIndex;
        lyric.word = word;
        lyric.time = time;
        this.lyrics.Add(lyric);
    }

    public Sticker AddSticker(string stickerName, int lineIndex)
    {
        Sticker sticker = new Sticker();
        sticker.stickerName = stickerName;
        sticker.lineIndex = lineIndex;

        // The new id is one past the last sticker's id, e.g. ids 0, 1, 4 give 5; an empty list
        // starts at 0.
        sticker.id = 0;
        if (this.stickers.Count >= 1) // Check we have at least 1 element
        {
            sticker.id = this.stickers[this.stickers.Count - 1].id + 1; // Add 1 to the last element's ID
        }

        this.stickers.Add(sticker);

        return sticker;
    }

    public void RemoveSticker(int id)
    {
        // Removes every sticker with that id, while the overload below removes only the first
        // entry that is the same object.
        this.stickers.RemoveAll((Sticker s) => s.id == id);
    }

    public void RemoveSticker(Sticker data)
    {
        this.stickers.Remove(data);
    }

    public LineSettings LineSetting(int lineIndex)
    {
        while (lineIndex >= lineSettings.Count)
        {
            lineSettings.Add(new LineSettings());
        }
        return lineSettings[lineIndex];
    }

    public Lyric GetLyric(int lineIndex, string word)
    {
        foreach(Lyric l in lyrics)
        {
            if(l.lineIndex == lineIndex && l.word == word)
            {
                return l;
            }
        }
        return null;
    }

    public Lyric GetLyric(int lineIndex, int wordIndex)
    {
        // wordIndex counts only lyrics of the requested line: with line indexes 0, 1, 0, 1 in the
        // list, GetLyric(1, 1) returns the fourth lyric.
        int i = 0;
        foreach (Lyric l in lyrics)
        {
            if (l.lineIndex == lineIndex)
            {
                if (i == wordIndex)
                {
                    return l;
                }
                i++;
            }
        }
        return null;
    }

    public IEnumerable<Lyric> LyricsByLine(int lineIndex)
    {
        foreach (Lyric lyric in lyrics)
        {
            if (lyric.lineIndex == lineIndex) yield return lyric;
        }
    }

    public float GetLineStartTime(int lineIndex)
    {
        foreach(Lyric l in lyrics)
        {
            if(l.lineIndex == lineIndex)
            {
                return l.time;
            }
        }
        // -1 marks a line with no lyrics, which GetLineEndTime relies on.
        return -1f;
    }

    public float GetLineEndTime(int lineIndex)
    {
        // The end is the next line's start; for the last line it is its last word's time plus 1 s,
        // e.g. 12.4 gives 13.4, and a line with no lyrics gives 0.
        float lineStartTime = GetLineStartTime(lineIndex + 1);
        if (lineStartTime < 0f)
        {
            float lineEndTime = -1f;
            foreach (Lyric l in lyrics)
            {
                if (l.lineIndex == lineIndex)
                {
                    lineEndTime = l.time;
                }
            }
            return lineEndTime + 1f;
        }
        return lineStartTime;
    }

    #endregion

    public static string TestPath
    {
        get
        {
            // test.xml under the game's persistent data path, used by LoadDefault, the editor
            // autosave and the editor's first Load.
            return Path.Combine(StarGameManager.Instance.persistentDataPath, "test.xml");
        }
    }

    #region lyric data

    [System.Serializable]
    public class Lyric
    {
        public string word;
        public float time;
        public int lineIndex;
    }

    [System.Serializable]
    public class Sticker
    {
        public int id;
        public string stickerName = string.Empty;
        public Vector2 position = Vector2.zero;
        public float degrees = 0f;
        public float scale = 1f;
        public int lineIndex;
    }

    [System.Serializable]
    public class LineSettings
    {
        public float startTime;
        public float endTime;
        public float hueOffset;
        public bool background;
        public bool textCutout;
        public float intensityOffset = 0.5f;
        public string textAnimation = string.Empty;
        public string fontName = string.Empty;
        public float fontHueOffset = 1f;
    }

    #endregion
}
