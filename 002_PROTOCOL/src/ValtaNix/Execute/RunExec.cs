/*
 * Runs an external program or a cmd.exe command with a hidden window and redirected streams, and
 * sends each output line to a callback chosen at construction: nothing, a caller's delegate, or a
 * StringBuilder. Standard output is read on the calling thread, while standard error arrives
 * through the ErrorDataReceived event, so lines from the two streams can interleave in the
 * callback. Docmd sets p to null when it finishes, so an instance runs only one Docmd call. The
 * static Start and StartCmd helpers create, run and dispose an instance for each call.
 */
using System;
using System.Diagnostics;
using System.Text;
using System.Threading;

namespace ValtaNix.Execute
{
	public class RunExec : IDisposable
	{
		/// <summary>
		/// Shared with p through StartInfo; Docmd and DoProcess fill it in just before starting the
		/// process.
		/// </summary>
		private readonly ProcessStartInfo ps = new ProcessStartInfo();
		private Process p = new Process();
		private StringBuilder sb;
		public delegate void OutputCallback(string strLine);

		private OutputCallback outputcallback;

		public RunExec()
		{
			p.StartInfo = ps;
			p.ErrorDataReceived += __proc_error;
		}

		/// <summary>
		/// A null delegate is replaced by a no-op, so later calls to outputcallback never need a
		/// null test.
		/// </summary>
		public RunExec(OutputCallback output)
		{
			p.StartInfo = ps;
			p.ErrorDataReceived += __proc_error;
			if( output == null )
			{
				outputcallback = __output_empty;
			}
			else
			{
				outputcallback = output;
			}
		}

		/// <summary>
		/// Each output line is appended to _sb with AppendLine; a null builder means output is
		/// discarded.
		/// </summary>
		public RunExec(StringBuilder _sb)
		{
			p.StartInfo = ps;
			p.ErrorDataReceived += __proc_error;

			if( _sb != null )
			{
				sb = _sb;
				outputcallback = __output_stringbuilder;
			}
			else
			{
				outputcallback = __output_empty;
			}
		}

		/// <summary>
		/// Returns true only when the program exits with code 0. The builder is emptied first, so
		/// it holds only this run's output. A null builder binds to the StringBuilder constructor,
		/// and output is then discarded.
		/// </summary>
		public static bool Start(string strFileName, string args, StringBuilder output = null)
		{
			RunExec exec = new RunExec(output);
			if( output != null )
				output.Length = 0;
			bool bRes = exec.DoProcess(strFileName, args);
			exec.Dispose();
			return bRes;
		}

		public static bool StartCmd(string strCmd, string format, params object[] args)
		{
			// The cast selects the delegate constructor, which turns null into a no-op, so all
			// output is discarded and only the exit code decides the result.
			RunExec exec = new RunExec((OutputCallback)null);
			bool res = 0 == exec.Docmd(strCmd, format, args);
			exec.Dispose();
			return res;
		}

		~RunExec()
		{
			if( p != null )
			{
				p.Close();
				p.Dispose();
			}
		}

		/// <summary>
		/// Docmd already sets p to null, so after a Docmd call Dispose has nothing to release.
		/// </summary>
		public void Dispose()
		{
			if( p != null )
			{
				p.Close();
				p.Dispose();
				p = null;
			}
		}

		public int Docmd(string strCmd, string arg_format = "", params object[] objs)
		{
			int res = 0;
			string strArguments = string.Format(arg_format, objs);
			ps.WindowStyle = ProcessWindowStyle.Hidden;
			ps.FileName = "cmd.exe";
			ps.CreateNoWindow = true;
			ps.UseShellExecute = false;
			ps.RedirectStandardInput = true;
			ps.RedirectStandardOutput = true;
			ps.RedirectStandardError = true;
			// /k keeps cmd running so it reads the command from standard input; prompt $s makes
			// the prompt a single space.
			ps.Arguments = "/k \"prompt $s\"";
			try
			{
				outputcallback(" --------------------------------------------- ");
				outputcallback(string.Empty);
				outputcallback(string.Format("[명령실행: {0} {1}]", strCmd, strArguments));
				outputcallback(string.Empty);
				p.EnableRaisingEvents = false;
				if( p.Start() == false )
				{
					p = null;
					return - 1;
				}
				// Closing standard input after the single command line ends the interactive cmd
				// session, which lets EndOfStream be reached below.
				p.StandardInput.Write("{0} {1} {2}", strCmd, strArguments, Environment.NewLine);
				p.StandardInput.Close();

				p.BeginErrorReadLine();
				// Lines up to and including the first empty one are skipped, because that blank
				// line ends cmd's startup banner.
				string stdOutString = p.StandardOutput.ReadLine();
				while( stdOutString.Length != 0 )
				{
					stdOutString = p.StandardOutput.ReadLine();
				}
				// The remaining non-empty lines go to the callback; blank lines are dropped.
				while( !p.StandardOutput.EndOfStream )
				{
					stdOutString = p.StandardOutput.ReadLine();
					if( stdOutString.Length != 0 )
					{
						outputcallback(stdOutString);
					}
				}
				p.WaitForExit();
				if( p.ExitCode == 0 && res != 0 )
				{
					res = - 2;
				}
				else
				{
					res = p.ExitCode;
				}
			}
			catch( Exception e )
			{
				string str = string.Format("Error : {0} {1}", strCmd, strArguments);
				outputcallback(str);
				outputcallback(e.Message);
				// If the process never started or has not exited, ExitCode is unavailable and -3 is
				// returned.
				try
				{
					if( p.ExitCode == 0 )
					{
						res = - 3;
					}
					else
					{
						res = p.ExitCode;
					}
				}
				catch( InvalidOperationException )
				{
					res = - 3;
				}
			}
			// The Process is only dropped here, not disposed, so this instance cannot run another
			// command.
			p = null;
			outputcallback(" --------------------------------------------- ");
			return res;
		}

		public bool DoProcess(string strFileName, string arg_format = "", params object[] objs)
		{
			int exitCode = 0;
			string strArguments = string.Format(arg_format, objs);
			ps.WindowStyle = ProcessWindowStyle.Hidden;
			// The path is wrapped in quotes so a path containing spaces stays one file name.
			ps.FileName = string.Format("\"{0}\"", strFileName);
			ps.CreateNoWindow = true;
			ps.UseShellExecute = false;
			ps.RedirectStandardOutput = true;
			ps.RedirectStandardError = true;
			ps.Arguments = strArguments;
			try
			{
				if( p.Start() == false )
				{
					return false;
				}
				p.BeginErrorReadLine();

				Stopwatch sw = new Stopwatch();
				sw.Start();
				// The one-second pause lets short programs finish, so their whole output can be
				// taken with a single ReadToEnd.
				Thread.Sleep(1000);
				int err_exitCode = 0;

				// 출력이 0 이면 ReadToEnd()를 블럭되서 대기되기때문에 출력이 없으면 escape 해야 한다.
				if( p.HasExited )
				{
					string outline = p.StandardOutput.ReadToEnd();
					if( outline.Length != 0 )
					{
						outputcallback(outline);
					}
				}
				else
				{
					// Each non-empty line restarts the stopwatch; after 30000 ms without output
					// the loop stops waiting. Example: a program that prints one line and then
					// hangs ends this loop about 30 s after that line.
					while( p.HasExited == false )
					{
						Thread.Sleep(1);
						string outline = p.StandardOutput.ReadLine();
						if( outline != null && outline.Length != 0 )
						{
							outputcallback(outline);
							sw.Stop();
							sw.Reset();
							sw.Start();
						}
						else if( 30000 < sw.ElapsedMilliseconds )
						{
							outputcallback("Timeout!!!!!!!!!!");
							break;
						}
					}
					// Picks up anything written between the last ReadLine and the process exit.
					string outline2 = p.StandardOutput.ReadToEnd();
					if( outline2.Length != 0 )
					{
						outputcallback(outline2);
					}
				}

				if( exitCode == 0 && err_exitCode != 0 )
				{
					exitCode = - 2;
				}
				else
				{
					exitCode = p.ExitCode;
				}
			}
			catch( Exception e )
			{
				string str = string.Format("Error : {0} {1}", strFileName, strArguments);
				outputcallback(str);
				outputcallback(e.Message);
				try
				{
					if( p.ExitCode == 0 )
					{
						exitCode = - 3;
					}
					else
					{
						exitCode = p.ExitCode;
					}
				}
				catch( InvalidOperationException )
				{
					exitCode = - 3;
				}
			}
			outputcallback(string.Empty);
			// Success means exit code 0; the -2 and -3 codes and any exception all give false.
			return ( exitCode == 0 );
		}

		private void __output_empty(string line)
		{
		}

		private void __output_stringbuilder(string line)
		{
			if( sb != null )
			{
				sb.AppendLine(line);
			}
		}

		/// <summary>
		/// Error output Delegate
		/// </summary>
		/// <param name="sender">event sender</param>
		/// <param name="e">event argument</param>
		private void __proc_error(object sender, DataReceivedEventArgs e)
		{
			// Empty error lines are dropped, including the null Data sent when the stream closes.
			if( false == string.IsNullOrEmpty(e.Data) && outputcallback != null )
			{
				outputcallback(e.Data);
			}
		}
	}
}
