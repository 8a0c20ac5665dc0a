/*
 * Uploads one local file to an FTP path in binary mode using the given user name and password,
 * copying its bytes into the request stream; on any failure it closes the local file, aborts the
 * request and rethrows.
 */
using System;
using System.Net;
using System.IO;

public class FtpFileTransfer
{
    public void uploadFileUsingFTPn(string CompleteFTPPath, string CompleteLocalPath, string UName, string PWD)
    {
        FileInfo objFileInfo = new FileInfo(CompleteLocalPath);
        FtpWebRequest ftpWebRequest = (FtpWebRequest)FtpWebRequest.Create(CompleteFTPPath);
        ftpWebRequest.Method = WebRequestMethods.Ftp.UploadFile;
        ftpWebRequest.Credentials = new NetworkCredential(UName, PWD);
        ftpWebRequest.KeepAlive = false;
        ftpWebRequest.UseBinary = true;
        FileStream objFileStream = objFileInfo.OpenRead();
        ftpWebRequest.ContentLength = objFileInfo.Length;
        
        // The buffer is one byte larger than the file, so the first Read usually takes the whole
        // file. For example, a 10-byte file gets an 11-byte buffer, the first read returns 10 and
        // the next returns 0.
        byte[] objBytes = new byte[objFileStream.Length + 1];
        try
        {
            int intBytesRead;
            Stream objStream = ftpWebRequest.GetRequestStream();
            intBytesRead = objFileStream.Read(objBytes, 0, objBytes.Length);
            // A zero read means end of file, so an empty file sends no bytes.
            while (intBytesRead != 0)
            {
                objStream.Write(objBytes, 0, intBytesRead);
                intBytesRead = objFileStream.Read(objBytes, 0, objBytes.Length);
            }
            //clean up
            objStream.Close();
            objFileStream.Close();
            objStream = null;
            objFileStream = null;
            ftpWebRequest = null;
        }
        catch (Exception)
        {
            objFileStream.Close();
            objFileStream = null;
            ftpWebRequest.Abort();
            ftpWebRequest = null;
            // Rethrowing with a bare throw keeps the original exception and its stack trace.
            throw;
        }
    }
}
