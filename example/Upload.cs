/*
 * Uploads a local file over FTP, taking URI, path, user and password from arguments.
 */
#:project ../src
new FtpFileTransfer().uploadFileUsingFTPn(args[0], args[1], args[2], args[3]);
