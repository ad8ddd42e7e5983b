/*
 * Utility singleton for files: MD5 hex digests of bytes, streams or files, line-based text reading
 * and writing, copying of single files and whole folder trees, creating files and folders, and a
 * coroutine that loads a file through WWW and writes it to a local path. Most methods that take a
 * path first pass it through NormalPath, which strips whitespace and control characters from it.
 */
using UnityEngine;
using System.Collections;
using System.Security.Cryptography;
using System.Text;
using System.IO;
using System.Collections.Generic;
using MCompressTesture;

public class FileHelper : NorberoEngine.Singleton<FileHelper>
{
    public delegate void OnCopyUnityToExternalFinish();


    /// <summary>
    /// 获取文件md5
    /// </summary>
    /// <param name="bytes">文件流</param>
    /// <returns></returns>
    public string GetMD5(byte[] bytes)
    {
        // MD5 gives 16 bytes, and each is written as two lower-case hex digits, so the result is a
        // 32-character string; a byte 0x0A becomes "0a".
        MD5 mdSrc = MD5.Create();
        byte[] bytesSrc = mdSrc.ComputeHash(bytes);
        StringBuilder md5Builder = new StringBuilder();
        for (int i = 0; i < bytesSrc.Length; i++)
        {
            md5Builder.Append(bytesSrc[i].ToString("x2"));
        }
        return md5Builder.ToString();
    }

    /// <summary>
    /// 获取文件md5
    /// </summary>
    /// <param name="stream"></param>
    /// <returns></returns>
    public string GetMD5(Stream stream)
    {
        MD5 mdSrc = MD5.Create();
        // Hashes from the stream's current position to its end.
        byte[] bytesSrc = mdSrc.ComputeHash(stream);
        StringBuilder md5Builder = new StringBuilder();
        for (int i = 0; i < bytesSrc.Length; i++)
        {
            md5Builder.Append(bytesSrc[i].ToString("x2"));
        }
        return md5Builder.ToString();
    }

    /// <summary>
    /// 获取文件md5
    /// </summary>
    /// <param name="fileFullName">文件路径</param>
    /// <returns></returns>
    public string GetMD5(string fileFullName)
    {
        // This path is not normalized, and FileMode.Open requires the file to exist already.
        FileStream stream = File.Open(fileFullName, FileMode.Open);
        string md5 = GetMD5(stream);
        stream.Close();
        return md5;
    }

    /// <summary>
    /// 读取文本文件
    /// </summary>
    /// <param name="filePath">文件路径</param>
    /// <returns></returns>
    private List<string> ReadTxtFileByLine(string filePath)
    {
        List<string> Content = new List<string>();
        using (StreamReader reader = File.OpenText(filePath))
        {
            string line = string.Empty;
            // Reads to the end of the file; empty lines are kept.
            while ((line = reader.ReadLine()) != null)
            {
                Content.Add(line);
            }
            reader.Close();
        }
        return Content;
    }

    /// <summary>
    /// 写入文本文件
    /// </summary>
    /// <param name="Content">内容</param>
    /// <param name="fileFullName">输出文件全路径</param>
    public void WriteTxtFileByLine(List<string> Content, string fileFullName)
    {
        // CreateText overwrites any existing file, and WriteLine adds a line break after every
        // entry, including the last one.
        StreamWriter writer = File.CreateText(fileFullName);
        foreach (string line in Content)
        {
            writer.WriteLine(line);
        }
        writer.Close();
    }

    /// <summary>
    /// 复制文件
    /// </summary>
    /// <param name="sourceFileName"></param>
    /// <param name="destFileName"></param>
    public void CopyFile(string sourceFileName, string destFileName)
    {
        sourceFileName = NormalPath(sourceFileName);
        destFileName = NormalPath(destFileName);
        // The true argument lets an existing destination file be overwritten.
        File.Copy(sourceFileName, destFileName, true);
    }

    /// <summary>
    /// 复制文件夹
    /// </summary>
    /// <param name="source">原始文件夹</param>
    /// <param name="target">目标文件夹</param>
    public void CopyAllTo(DirectoryInfo source, DirectoryInfo target)
    {
        // Comparing the lower-cased full names treats two paths that differ only in letter case as
        // the same folder, and the method returns without copying anything.
        if (source.FullName.ToLower() == target.FullName.ToLower())
        {
            return;
        }

        // 检查目标目录是否存在,如果不存在则新建
        if (!Directory.Exists(target.FullName))
        {
            Directory.CreateDirectory(target.FullName);
        }
        // 得到源目录的文件列表，然后将源目录下的文件复制到目标目录中
        foreach (FileInfo fi in source.GetFiles())
        {
            // Existing files in the target are overwritten.
            fi.CopyTo(Path.Combine(target.ToString(), fi.Name), true);
        }
        // 循环子目录
        foreach (DirectoryInfo diSourceSubDir in source.GetDirectories())
        {
            // CreateSubdirectory also returns a folder that already exists, so repeated copies
            // merge into it, and the recursion goes as deep as the source tree.
            DirectoryInfo nextTargetSubDir = target.CreateSubdirectory(diSourceSubDir.Name);
            CopyAllTo(diSourceSubDir, nextTargetSubDir);
        }
    }

    /// <summary>
    /// 复制文件夹
    /// </summary>
    /// <param name="source"></param>
    /// <param name="target"></param>
    public void CopyAllTo(string source, string target)
    {
        source = NormalPath(source);
        target = NormalPath(target);
        DirectoryInfo sourceDir = new DirectoryInfo(source);
        DirectoryInfo targetDir = new DirectoryInfo(target);
        CopyAllTo(sourceDir, targetDir);
    }

    /// <summary>
    /// 把Unity文件拷贝到安卓外置储存上
    /// </summary>
    /// <param name="unityFile">Unity文件</param>
    /// <param name="toFile">安卓外置储存上的文件</param>
    public void CopyUnityToExternal(MonoBehaviour behaviour, string unityFile, string toFile, OnCopyUnityToExternalFinish finish)
    {
        // The coroutine runs on the given behaviour, so it ends early if that behaviour's object
        // is destroyed or deactivated.
        behaviour.StartCoroutine(CopyUnityToExternal(unityFile, toFile, finish));
    }

    public IEnumerator CopyUnityToExternal(string unityFile, string toFile, OnCopyUnityToExternalFinish finish)
    {
        unityFile = NormalPath(unityFile);
        var www = new WWW(unityFile);
        yield return www;
        // On error the finish callback is never called; the failure is only logged.
        if (www.error == null)
        {
            toFile = NormalPath(toFile);
            // The folder holding the target file must already exist, because CreateFile does not
            // create it.
            CreateFile(toFile, www.bytes);
            if (finish != null)
            {
                finish();
            }
        }
        else
        {
            Debug.Log("error == " + www.error);
            Debug.Log(unityFile);
            Debug.Log(www.bytes.Length);
        }
    }

    /// <summary>
    /// 创建文件
    /// </summary>
    /// <param name="fileName"> 文件路径 </param>
    /// <param name="bytes">文件内容</param>
    public void CreateFile(string fileName, byte[] bytes)
    {
        fileName = NormalPath(fileName);
        // File.Create truncates an existing file before the bytes are written.
        FileStream stream = File.Create(fileName);
        stream.Write(bytes, 0, bytes.Length);
        stream.Close();
    }

    /// <summary>
    /// 创建文件夹
    /// </summary>
    /// <param name="floderPath"></param>
    /// <param name="startIndex"></param>
    /// <param name="endIndex"></param>
    public void CreateFloder(string floderPath, int startIndex = 0, int endIndex = 0)
    {
        floderPath = NormalPath(floderPath);
        // endIndex is inclusive and is applied to the stripped path, so "a/b/c/d" with startIndex
        // 0 and endIndex 2 keeps "a/b"; with the default 0 and 0 the whole path is used.
        if (endIndex > startIndex)
        {
            floderPath = floderPath.Substring(startIndex, endIndex - startIndex + 1);
        }
        if (!Directory.Exists(floderPath))
        {
            Directory.CreateDirectory(floderPath);
        }
    }

    /// <summary>
    /// 标准化string类型的路径
    /// </summary>
    /// <param name="path"></param>
    /// <returns></returns>
    public string NormalPath(string path)
    {
        // Spaces are removed as well as carriage returns, newlines, tabs and backspaces, so "My
        // Folder/a.txt" becomes "MyFolder/a.txt".
        path = path.Replace("\r", string.Empty).Replace("\n", string.Empty).Replace("\t", string.Empty).Replace("\b", string.Empty).Replace(" ", string.Empty);
        return path;
    }
}
