using Android.App;
using Android.Content;
using Android.Net;
using Android.OS;
using Android.Preferences;
using RiskApp.Core.Controllers;
using RiskApp.Core.Helpers;
using RiskApp.Core.Properties;
using RiskApp.Core.ViewModels;
using RiskApp.Models;
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Threading.Tasks;

namespace RiskApp.Droid
{
    [Service]
	[IntentFilter(new String[] { "com.xamarin.PDFService" })]
	public class PDFService : IntentService
	{
		public override void OnCreate ()
		{			
			base.OnCreate ();
		}

		protected async virtual Task<int> DownloadBytesAsync(string downloadUrl, Stream destinationStream)
		{
			var httpWebRequest = (HttpWebRequest)WebRequest.Create(downloadUrl);
			httpWebRequest.AllowWriteStreamBuffering = false;

			var webResponse = await httpWebRequest.GetResponseAsync();
			var length = (int)webResponse.ContentLength;

			using (var webStream = webResponse.GetResponseStream())
			{
				var sum = 0;
				var count = 0;
				var data = new byte[4096];
				while ((sum < length) && (count != -1))
				{
					count = await webStream.ReadAsync(data, 0, data.Length);
					if (count > 0)
					{
						await destinationStream.WriteAsync(data, 0, count);
						sum += count;
					}
					else
					{
						break;
					}
				}
				webStream.Close ();
			}

			webResponse.Close ();
			return length;
		}

		protected override void OnHandleIntent (global::Android.Content.Intent intent)
		{
			string filename = null;
			try 
			{
				// when contract document 
				if (intent.GetStringExtra ("DocumentNumber") != null) 
				{
					filename = FileHelper.GetDocumentName(intent.GetStringExtra ("DocumentNumber"), intent.GetStringExtra ("PolicyNumber")) + ".pdf";
				}
                // when property profile report
                else if (intent.GetStringExtra("PropertyID") != null)
                {
                    filename = PdfReportsHelper.GetPropertyProfileDocumentName(intent.GetStringExtra("PropertyID")) + ".pdf";
                }
                else if (intent.GetStringExtra("PolicyCoveragePdfFileName") != null)
                {
                    filename = intent.GetStringExtra("PolicyCoveragePdfFileName") + ".pdf";
                }
			}
			catch (Exception exc)
			{
				// when data of intent is not correct
				return;
			}

			CancelAllPendingDownloads ();
			if (intent.GetStringExtra("RequestPdfFileAction") == MasterViewModel.CancelRequestPdfFileAction) 
			{
				return;
			}

			// If pdf file was not downloaded then try to download it


			string savedPath = null;
			string urlToDownload = intent.GetStringExtra("url");
            long existedFileSize = 0;

			try 
			{
				savedPath = System.IO.Path.GetTempFileName ();

				using (var stream = new FileStream(savedPath, FileMode.Create)) {
					DownloadBytesAsync (urlToDownload, stream).Wait ();
				}
			}
			catch (AggregateException aggregateException) 
			{
				savedPath = null;

				ShowErrorToPDFActivity (MasterViewModel.RequestPdfFileErrorCritical);
				aggregateException.Handle (ex => 
				{
					return true;
				});
			}


			if (savedPath != null) 
			{
				try {
					using (StreamReader fileReader = new StreamReader (savedPath)) 
					{
						if (fileReader.BaseStream.Length < 5) 
						{
							ShowErrorToPDFActivity (MasterViewModel.CopyPdfFileErrorConnection);
							return;
						}
						else
						{
                            string temporyDirectoryPath = Android.OS.Environment.ExternalStorageDirectory + "/" + FileHelper.TemporyDirectoryName;
                            string temporyFilePath = temporyDirectoryPath + "/" + filename;
						    string pdfDirectoryName = AppSettings.IsTestServer ? FileHelper.TestPdfDirectoryName : FileHelper.PdfDirectoryName;
                            string pdfDirectoryPath = Android.OS.Environment.ExternalStorageDirectory + "/" + pdfDirectoryName;
                            var pdfFilePath = pdfDirectoryPath + "/" + filename;

                            if (!IsInsideDirectory(temporyFilePath, temporyDirectoryPath) ||
                                !IsInsideDirectory(pdfFilePath, pdfDirectoryPath))
                            {
                                ShowErrorToPDFActivity (MasterViewModel.CopyPdfFileErrorCritical);
                                return;
                            }

                            if (File.Exists(pdfFilePath))
                            {
                                existedFileSize = new FileInfo(pdfFilePath).Length;
                            }


							if (pdfFilePath == temporyFilePath &&
                                Device.IsOnline(ApplicationContext) &&
                                (fileReader.BaseStream.Length == existedFileSize || File.Exists(pdfFilePath)))
							{
								SetupPDFPathForReadingFile (pdfFilePath);
							}
							else 
							{
                                try {
                                    File.Copy (savedPath, temporyFilePath, true);
                                } catch (Exception exc) {
                                    ShowErrorToPDFActivity (MasterViewModel.CopyPdfFileErrorCritical);
                                }

								int maxCountAttempts = 5;
								while (maxCountAttempts > 0) 
								{
									maxCountAttempts -= 1;
									try 
									{
										File.Delete(savedPath);
										if (!File.Exists(savedPath))
										{
											break;
										}
									}
									catch (Exception exc)
									{
										continue;
									}

									System.Threading.Thread.Sleep (1);
								}

								SetupPDFPathForReadingFile (temporyFilePath);
							}
						}
					}
				} catch (Exception exc) {
					SetupPDFPathForReadingFile(savedPath);
				}
			}
            CachingPertinentInformationForFiles();
		}

		private static bool IsInsideDirectory(string path, string directory)
		{
			var fullDirectory = Path.GetFullPath(directory).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
			return Path.GetFullPath(path).StartsWith(fullDirectory, StringComparison.Ordinal);
		}

		private void SetupPDFPathForReadingFile(string pdfPath)
		{
			ISharedPreferences preferences = PreferenceManager.GetDefaultSharedPreferences (this);
			ISharedPreferencesEditor editor = preferences.Edit ();

            editor.PutString(MasterViewModel.PdfFilePath, pdfPath);
            editor.PutString(MasterViewModel.RequestPdfFileStatusKey, ((int)MasterViewModel.RequestPdfFileOk).ToString());
			editor.Commit ();
		}

        private void CachingPertinentInformationForFiles()
        {
            if (FileHelper.HasCachingDocuments())
            {
                var temporyFileDirectory = Android.OS.Environment.ExternalStorageDirectory + "/" + FileHelper.TemporyDirectoryName;
                foreach (var file in Directory.GetFiles(temporyFileDirectory)) 
                {
                    try 
                    {
                        File.Delete(file);
                    }
                    catch (Exception exc) 
                    {
                    }
                }
                return;
            }
            FileHelper.CachingPertinentInformationForFiles();
        }

		private void ShowErrorToPDFActivity(int errorCode)
		{
			ISharedPreferences preferences = PreferenceManager.GetDefaultSharedPreferences (this);
			ISharedPreferencesEditor editor = preferences.Edit ();

			editor.PutString(MasterViewModel.RequestPdfFileStatusKey, ((int)errorCode).ToString());
			editor.Commit ();
		}

		void CancelAllPendingDownloads()
		{
			var preferences = PreferenceManager.GetDefaultSharedPreferences (this);
			var requestStatus = preferences.GetString (MasterViewModel.RequestPdfFileStatusKey, "");

			if (MasterViewModel.RequestPdfFileOk.ToString () != requestStatus || MasterViewModel.PdfFilePath == "") {
				CancellationTokenHandler token = new CancellationTokenHandler ();
				if (token.HasCancellationToken())
                {
					token.Cancel ();
				}
				throw new Exception ();
			}
		}
	}
}
