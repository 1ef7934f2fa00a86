/*
 * Launches the Unity editor in batch mode on a project, runs one method through -executeMethod,
 * and relays the editor's log to a callback while it runs. Output is taken from the per-user
 * Editor.log instead of standard output. Run deletes the old log, waits for the new log to grow,
 * then polls it. Log text passes through __outputs and __output, which keep only lines that start
 * with prefix or contain "error", and which carry a cut line over to the next chunk through
 * PreLine. Run refuses to start while any unity.exe process is running.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Threading;

namespace ValtaNix.Execute
{
	public class UnityBatch
	{
		public delegate void OutputCallback(string strLine);

		private OutputCallback output;
		private OutputCallback outputLine;
		/// <summary>
		/// Set when the last line shown was exactly the prefix, so the next line is shown whatever
		/// it starts with.
		/// </summary>
		private bool bCuttedLine;
		/// <summary>
		/// Only lines that start with this marker are shown; a null prefix passes all log text
		/// through unfiltered.
		/// </summary>
		private string prefix = "#>";
		protected string m_unityExecPath = string.Empty;

		public UnityBatch(OutputCallback _output)
		{
			output = _output;
			outputLine = __output_line;
		}

		/// <summary>
		/// Falls back to ProgramFiles when ProgramFiles(x86) is unset and caches the result; the
		/// editor is expected at Unity\Editor\Unity.exe under that folder.
		/// </summary>
		public string UnityExecPath
		{
			get
			{
				if( m_unityExecPath == string.Empty )
				{
					string unityDir = string.Empty;
					// check default
					unityDir = Environment.GetEnvironmentVariable("ProgramFiles(x86)");
					if( unityDir == string.Empty || unityDir == null )
					{
						unityDir = Environment.GetEnvironmentVariable("ProgramFiles");
					}
					
					unityDir = Path.Combine(unityDir, @"Unity\Editor\Unity.exe");

					m_unityExecPath = unityDir;
				}
				return m_unityExecPath;
			}
		}

		/// <summary>
		/// The out process comes back null on every path, because Run clears it before returning.
		/// </summary>
		public static bool Start(string proj, string method, OutputCallback output, out Process process, string _prefix = "#>")
		{
			UnityBatch exec = new UnityBatch(output);
			exec.output = output;
			exec.prefix = _prefix;
			bool res = exec.Run(proj, method, out process);
			return res;
		}

		/// <summary>
		/// Sends the text and then Environment.NewLine as two separate calls; a null output
		/// callback drops both.
		/// </summary>
		private void __output_line(string strText)
		{
			if( output != null )
			{
				output(strText);
				output(Environment.NewLine);
			}
		}
		/// <summary>
		/// Runs TaskList filtered on the image name and searches its output for the name, ignoring
		/// case, so any running instance makes this true.
		/// </summary>
		public static bool IsRunningProcess(string filename)
		{
			var sb = new StringBuilder();
			RunExec.Start("TaskList", string.Format("/FI \"IMAGENAME eq {0}\"", filename), sb);
			return sb.ToString().ToLower().Contains(filename.ToLower());
		}

		public bool Run(string proj, string method, out Process process)
		{
			Process fsrProcess = null;
			if( outputLine == null )
			{
				process = null;
				return false;
			}

			if( IsRunningProcess("unity.exe") )
			{
				outputLine("Unity.exe 가 실행중입니다. Unity 배치모드를 실행하려면 실행되고 있는 Unity.exe 를 먼저 종료해야 합니다.");
				process = null;
				return false;
			}
			string unityPath = UnityExecPath;
			// The run is followed through this per-user editor log file, not through the process
			// streams.
			string perProjlog = Path.Combine(Environment.GetEnvironmentVariable("LOCALAPPDATA"), "Unity\\Editor\\Editor.log");

			outputLine("------------------------------------------------------------------------");
			outputLine(" Unity - Batchmode Start!!!");
			outputLine(" Unity   :" + unityPath);
			outputLine(" Project :" + proj);
			outputLine(" Method  :" + method);
			outputLine(" CurrentDir : " + Environment.CurrentDirectory);
			outputLine("------------------------------------------------------------------------");

			ProcessStartInfo proc_arg = new ProcessStartInfo();
			proc_arg.CreateNoWindow = true;
			proc_arg.UseShellExecute = false;
			proc_arg.RedirectStandardOutput = true;
			proc_arg.RedirectStandardError = true;
			proc_arg.FileName = unityPath;
			proc_arg.Arguments = string.Format(@"-quit -nographics -batchmode -projectPath {0} -executeMethod {1}", proj, method);

			int err_exitCode = 0;
			Stopwatch sw = new Stopwatch();
			try
			{
				long len0 = 0;
				long len = 0;
				// The old log's length is kept before deletion so the wait below can tell when the
				// new run has written to the file.
				if( File.Exists(perProjlog) == true )
				{
					var aa = new FileInfo(perProjlog);
					len0 = aa.Length;
					len = aa.Length;
					File.Delete(perProjlog);
					Thread.Sleep(200);
				}
				process = Process.Start(proc_arg);
				fsrProcess = process;
				sw.Start();
				outputLine("logFile:" + perProjlog);
				while( File.Exists(perProjlog) == false )
				{
					Thread.Sleep(200);
				}
				// Example: a 5000-byte old log is deleted, and the loop waits until the new file's
				// length differs from 5000; with no old log, it waits until the new file is
				// non-empty. Neither wait has a timeout.
				while( len0 == len )
				{
					Thread.Sleep(200);
					var aa = new FileInfo(perProjlog);
					len = aa.Length;
				}

				// FileShare.ReadWrite lets the log be read while the editor still holds it open
				// for writing.
				FileStream fs = new FileStream(perProjlog, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
				StreamReader sr = new StreamReader(fs);

				if( process.HasExited )
				{
					string outline = sr.ReadToEnd();

					if( outline.Length != 0 )
					{
						__outputs(outline);
					}
				}
				else
				{
					Stopwatch sw1 = new Stopwatch();
					sw1.Reset();
					sw1.Start();
					// Each poll reads whatever the log gained since the previous read. New text
					// restarts the 60000 ms timer, and a full minute with no new text kills the
					// editor.
					while( process.HasExited == false )
					{
						Thread.Sleep(20);
						string outline = sr.ReadToEnd();
						if( outline != null && outline.Length != 0 )
						{
							__outputs(outline);
							sw1.Reset();
							sw1.Start();
						}
						else if( 60000 < sw1.ElapsedMilliseconds )
						{
							__outputs("Timeout!!!!!!!!!!");
							process.Kill();
							process.WaitForExit();
							break;
						}
					}
				}
				// Reads text written between the last poll and the exit.
				__outputs(sr.ReadToEnd());

				// An exit code of 0 is the only outcome reported as success below.
				err_exitCode = process.ExitCode;
				sr.Close();
			}
			catch( Exception e )
			{
				outputLine(string.Format("Error : {0} {1}", proc_arg.FileName, proc_arg.Arguments));
				outputLine(e.Message);
				if( fsrProcess != null )
				{
					fsrProcess.Close();
					fsrProcess.Dispose();
					fsrProcess = null;
				}
				if( err_exitCode == 0 )
				{
					err_exitCode = -1;
				}
				process = null;
				return false;
			}
			// The Process is closed here, so the caller's out value is null once Run returns.
			process.Close();
			process = null;
			sw.Stop();
			if( err_exitCode == 0 )
			{
				outputLine("------------------------------------------------------------------------");
				outputLine(" Unity 배치모드 실행 성공! ");
				outputLine(string.Format(" Time Elapsed :  {0}", sw.Elapsed));
				return true;
			}
			else
			{
				outputLine("------------------------------------------------------------------------");
				outputLine(" Unity 배치모드 실행 실패! ");
				outputLine(string.Format(" Time Elapsed :  {0}", sw.Elapsed));
				return false;
			}
		}

		string PreLine = string.Empty;
		/// <summary>
		/// Splits a chunk on newlines, dropping empty lines, passes each line to __output and
		/// returns the total length of the lines shown. Any exception is swallowed, so a failure
		/// silently ends that chunk.
		/// </summary>
		private int __outputs(string str)
		{
			if( prefix == null )
			{
				output(str);
				return str.Length;
			}
			int res = 0;

			string[] splitNewLine = {Environment.NewLine};
			string[] outlines = null;

			int ret = 0;
			try
			{
				outlines = str.Split(splitNewLine, StringSplitOptions.RemoveEmptyEntries);
				foreach( var outline in outlines )
				{
					ret = __output(outline);
					res += ret;
				}
			}
			catch( Exception )
			{
			}
			return res;
		}

		/// <summary>
		/// Returns the shown line's length, or 0 when the line is held back or filtered out.
		/// </summary>
		private int __output(string strline)
		{
			var line = strline.Trim();
			if( 0 < PreLine.Length )
			{
				line = PreLine + line;
				PreLine = string.Empty;
			}
			int res = 0;

			res = line.Length;

			if( res != 0 )
			{
				bool bOutput = true;
				if( prefix != null )
				{
					// A trimmed line shorter than the prefix cannot be tested yet, so it is held
					// in PreLine and joined to the next line. Example with prefix "#>": a held "#"
					// followed by "> Build done" becomes "#> Build done" and is shown.
					if( prefix.Length <= line.Length )
					{
						for( int i = 0; i < prefix.Length; i++ )
						{
							if( line[i] != prefix[i] )
							{
								bOutput = false;
								break;
							}
						}
					}
					else
					{
						bOutput = false;
						PreLine = line;
					}
				}
				if( bCuttedLine == true )
				{
					bOutput = true;
				}
				if( bOutput == true )
				{
					output(line);
					bCuttedLine = prefix.Equals(line.Trim());
				}
					// error message
				else if( line.Contains("error") )
				{
					bOutput = true;
					output(line);
					bCuttedLine = prefix.Equals(line.Trim());
				}
				else
				{
					res = 0;
				}
				if( 0 < res && bOutput )
				{
					output(Environment.NewLine);
				}
			}
			return res;
		}
	}
}
