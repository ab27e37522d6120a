/*
 * Packs a directory tree into one GZip stream and unpacks it again, and also reads whole files
 * into byte arrays. CompressDirectory writes one entry per file through CompressFile. Both
 * DecompressToDirectory overloads call DecompressFile until it finds no further entry header. Each
 * entry holds a 4-byte name length in chars, the name as 2-byte chars, a 4-byte content length and
 * the raw content, all in BitConverter's machine byte order.
 */
using System;
using System.IO;
using System.Text;
using Ionic.Zlib;
using UnityEngine;
using pellaNo;

public static class StarFileManager
{
    public delegate void ProgressDelegate(string sMessage);

    /// <summary>
    /// Copies the string's UTF-16 code units as raw bytes, two per char, with no encoding step; for
    /// example, "ab" yields 4 bytes.
    /// </summary>
    public static byte[] GetBytes(string str)
    {
        byte[] bytes = new byte[str.Length * sizeof(char)];
        System.Buffer.BlockCopy(str.ToCharArray(), 0, bytes, 0, bytes.Length);
        return bytes;
    }

    /// <summary>
    /// Inverse of GetBytes: each pair of bytes becomes one char, so the input is expected to have
    /// an even length.
    /// </summary>
    public static string GetString(byte[] bytes)
    {
        char[] chars = new char[bytes.Length / sizeof(char)];
        System.Buffer.BlockCopy(bytes, 0, chars, 0, bytes.Length);
        return new string(chars);
    }

    /// <summary>
    /// Stores the relative path as the entry name, so extraction rebuilds the same tree under
    /// another root. Example: "a/b.txt" writes 4 + 14 name bytes, then 4 length bytes and the file
    /// content.
    /// </summary>
    public static void CompressFile(string sDir, string sRelativePath, GZipStream zipStream)
    {
        //Compress file name
        char[] chars = sRelativePath.ToCharArray();
        zipStream.Write(BitConverter.GetBytes(chars.Length), 0, sizeof(int));
        foreach (char c in chars)
            zipStream.Write(BitConverter.GetBytes(c), 0, sizeof(char));

        //Compress file content
        byte[] bytes = File.ReadAllBytes(Path.Combine(sDir, sRelativePath));
        zipStream.Write(BitConverter.GetBytes(bytes.Length), 0, sizeof(int));
        zipStream.Write(bytes, 0, bytes.Length);
    }

    /// <summary>
    /// Returns false only when fewer than 4 bytes remain for the next name length, which ends the
    /// caller's loop. The progress callback receives each entry name before that entry's content is
    /// read.
    /// </summary>
    public static bool DecompressFile(string sDir, GZipStream zipStream, ProgressDelegate progress)
    {
        //Decompress file name
        byte[] bytes = new byte[sizeof(int)];
        int Readed = zipStream.Read(bytes, 0, sizeof(int));
        if (Readed < sizeof(int))
            return false;

        int fileNameLength = BitConverter.ToInt32(bytes, 0);
        bytes = new byte[sizeof(char)];
        var sb = new StringBuilder();
        for (int i = 0; i < fileNameLength; i++) {
            zipStream.Read(bytes, 0, sizeof(char));
            char c = BitConverter.ToChar(bytes, 0);
            sb.Append(c);
        }
        string sFileName = sb.ToString();
        if (progress != null)
            progress(sFileName);

        //Decompress file content
        bytes = new byte[sizeof(int)];
        zipStream.Read(bytes, 0, sizeof(int));
        int contentLength = BitConverter.ToInt32(bytes, 0);

        bytes = new byte[contentLength];
        zipStream.Read(bytes, 0, bytes.Length);

        string sFilePath = Path.Combine(sDir, sFileName);
        // An entry whose path resolves outside sDir is not written. True is still returned,
        // because its bytes are already consumed and the next entry can still be read.
        if (!IsInsideDirectory(sDir, sFilePath))
            return true;

        string sFileDir = Path.GetDirectoryName(sFilePath);
        if (!Directory.Exists(sFileDir))
            Directory.CreateDirectory(sFileDir);

        using (FileStream outFile = new FileStream(sFilePath, FileMode.Create, FileAccess.Write, FileShare.None))
            outFile.Write(bytes, 0, contentLength);

        return true;
    }

    /// <summary>
    /// Resolves both paths to absolute form and checks for a prefix match. Appending a separator to
    /// the base stops a sibling such as "out2" from matching the base "out". An empty sDir stands
    /// for the current directory.
    /// </summary>
    private static bool IsInsideDirectory(string sDir, string sFilePath)
    {
        string sBase = Path.GetFullPath(string.IsNullOrEmpty(sDir) ? "." : sDir);
        if (sBase[sBase.Length - 1] != Path.DirectorySeparatorChar)
            sBase += Path.DirectorySeparatorChar;
        string sFullPath = Path.GetFullPath(sFilePath);
        return sFullPath.StartsWith(sBase, StringComparison.Ordinal);
    }

    public static void CompressDirectory(string sInDir, string sOutFile, ProgressDelegate progress)
    {
        string[] sFiles = Directory.GetFiles(sInDir, "*.*", SearchOption.AllDirectories);
        // Prefix length to strip from each file path, counting one separator when sInDir has no
        // trailing one; for "res", DirLen is 4 and "res/a/b.png" becomes "a/b.png".
        int DirLen = (sInDir[sInDir.Length - 1] == Path.DirectorySeparatorChar) ? sInDir.Length : sInDir.Length + 1;

        using (FileStream outFile = new FileStream(sOutFile, FileMode.Create, FileAccess.Write, FileShare.None))
        using (GZipStream str = new GZipStream(outFile, CompressionMode.Compress))
            foreach (string sFilePath in sFiles)
            {
                string sRelativePath = sFilePath.Substring(DirLen);
                if (progress != null)
                    progress(sRelativePath);
                CompressFile(sInDir, sRelativePath, str);
            }
    }

    public static void DecompressToDirectory(string sCompressedFile, string sDir, ProgressDelegate progress)
    {
        // The GZip stream leaves the file stream open, so the outer using closes the file once the
        // entry loop ends.
        using (FileStream inFile = new FileStream(sCompressedFile, FileMode.Open, FileAccess.Read, FileShare.None))
        using (GZipStream zipStream = new GZipStream(inFile, CompressionMode.Decompress, true))
            while (DecompressFile(sDir, zipStream, progress));
    }

    public static void DecompressToDirectory(byte[] sCompressedFile, string sDir, ProgressDelegate progress)
    {
        using (MemoryStream inFile = new MemoryStream(sCompressedFile))
        using (GZipStream zipStream = new GZipStream(inFile, CompressionMode.Decompress, true))
            while (DecompressFile(sDir, zipStream, progress));
    }

    /// <summary>
    /// Loops because Read may return fewer bytes than asked for. The file length is cast to int, so
    /// the file must fit in one array.
    /// </summary>
    public static byte[] ReadFile(String filePath)
    {
        byte[] buffer;
        FileStream fileStream = File.OpenRead(filePath);
        try
        {
            int length = (int)fileStream.Length;
            buffer = new byte[length];
            int count;
            int sum = 0;
            while ((count = fileStream.Read(buffer, sum, length - sum)) > 0)
                sum += count;
        }
        finally
        {
            fileStream.Close();
        }
        return buffer;
    }

    /// <summary>
    /// Works like ReadFile, but joins persistentDataPath and filePath by plain concatenation, so
    /// filePath must supply any separator between them.
    /// </summary>
    public static byte[] ReadFileFromCache(string filePath)
    {
        byte[] buffer;
        FileStream fileStream = File.OpenRead(StarGameManager.Instance.persistentDataPath + filePath);
        try
        {
            int length = (int)fileStream.Length;
            buffer = new byte[length];
            int count;
            int sum = 0;
            while ((count = fileStream.Read(buffer, sum, length - sum)) > 0)
                sum += count;
        }
        finally
        {
            fileStream.Close();
        }
        return buffer;
    }
}
