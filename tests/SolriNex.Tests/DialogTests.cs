using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using FlxDotNetClient;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SolriNex.Tests
{
	/// <summary>
	/// Trusted storage in a folder of its own, and the stand-in licence server reached as the README
	/// starts the program: through http_proxy.
	/// </summary>
	public class LicenseServerFixture : IDisposable
	{
		private readonly Process server;
		public LicenseServerFixture()
		{
			// A data folder for each test process keeps separate runs from sharing trusted
			// storage. On Unix, LocalApplicationData (Folder below) follows XDG_DATA_HOME.
			Environment.SetEnvironmentVariable("XDG_DATA_HOME", Path.Combine(Path.GetTempPath(), "SolriNex.Tests." + Process.GetCurrentProcess().Id));
			// Port 0 lets the system pick a free port. The listener is stopped so the server can
			// bind that port.
			TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
			listener.Start();
			int port = ((IPEndPoint)listener.LocalEndpoint).Port;
			listener.Stop();
			// Five levels up climbs from bin/<configuration>/<framework> under the test project to
			// the repository root.
			string script = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../../stubs/LicenseServer/license_server.py");
			this.server = Process.Start(new ProcessStartInfo("python3", "\"" + script + "\" " + port) { UseShellExecute = false });
			// HTTP requests made by the dialog reach the local server through this proxy.
			Environment.SetEnvironmentVariable("http_proxy", "http://127.0.0.1:" + port);
			// Waits until the server accepts connections: at most 100 retries of 100 ms, about 10
			// s. The next failure escapes the filter and fails the fixture.
			for (int tries = 0; ; tries++)
			{
				try
				{
					new TcpClient("127.0.0.1", port).Close();
					return;
				}
				catch (SocketException) when (tries < 100)
				{
					Thread.Sleep(100);
				}
			}
		}
		public void Dispose()
		{
			this.server.Kill();
		}
	}

	/// <summary>
	/// Tests run one at a time (see the assembly attribute) because they share one storage file,
	/// environment variables and the default proxy.
	/// </summary>
	public class DialogTests : IClassFixture<LicenseServerFixture>
	{
		private static string Folder => Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "#0");
		private static string Storage => Path.Combine(DialogTests.Folder, "TrustedStorage.txt");

		/// <summary>
		/// Overwrites the whole file. Called with no lines, it leaves an empty storage rather than
		/// none.
		/// </summary>
		private static void Store(params string[] lines)
		{
			Directory.CreateDirectory(DialogTests.Folder);
			File.WriteAllLines(DialogTests.Storage, lines);
		}
		private static T Field<T>(SolriNex dialog, string name)
		{
			// A renamed field makes GetField return null, so GetValue throws
			// NullReferenceException.
			return (T)typeof(SolriNex).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dialog);
		}
		private static void Call(SolriNex dialog, string name, params object[] arguments)
		{
			// Invoke wraps anything the method throws in TargetInvocationException.
			typeof(SolriNex).GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static).Invoke(dialog, arguments);
		}
		// Opens the real dialog (its Load runs), runs the job on it, and returns each message box
		// shown meanwhile as "caption|text", closing each one as it appears.
		private static List<string> Run(Action<SolriNex> job)
		{
			List<string> boxes = new List<string>();
			// A Forms timer ticks on the UI thread. The modal loop of a message box keeps it
			// ticking while the box blocks the job.
			System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 };
			timer.Tick += delegate
			{
				// ToList copies the list first, since Close changes OpenForms during the loop.
				// Every open form except the dialog counts as a box.
				foreach (Form box in Application.OpenForms.Cast<Form>().Where(form => !(form is SolriNex)).ToList())
				{
					// This relies on the box form having a private msgbox_text field. Without it,
					// GetField gives null and the tick throws.
					boxes.Add(box.Text + "|" + box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box));
					box.Close();
				}
			};
			timer.Start();
			using (SolriNex dialog = new SolriNex())
			{
				dialog.Show();
				job(dialog);
				dialog.Close();
			}
			timer.Stop();
			return boxes;
		}

		[Fact]
		public void OpeningShowsSerialNumberStorageAndLicences()
		{
			DialogTests.Store("Feature\tf1\t1.0\t1\t2030-01-31", "Feature\tf2\t2.0\t3\t");
			List<string> boxes = DialogTests.Run(dialog =>
			{
				string serial = DialogTests.Field<TextBox>(dialog, "txtSerialNumber").Text;
				// The serial number is the physical address of some non-loopback interface.
				Assert.Contains(serial, NetworkInterface.GetAllNetworkInterfaces().Where(nic => nic.NetworkInterfaceType != NetworkInterfaceType.Loopback).Select(nic => nic.GetPhysicalAddress().ToString()));
				Assert.Equal(DialogTests.Folder, DialogTests.Field<TextBox>(dialog, "txtPath").Text);
				Assert.Equal(new[] { "#868 #2708 " + new DateTime(2030, 1, 31), "#868 #2708 #846" }, DialogTests.Field<TextBox>(dialog, "txtLicenses").Lines);
				Assert.False(DialogTests.Field<Button>(dialog, "buttonActivate").Enabled);
				Assert.True(DialogTests.Field<Button>(dialog, "buttonRelease").Enabled);
			});
			Assert.Empty(boxes);
		}

		[Fact]
		public void CodeBoxEnablesActivateOrRelease()
		{
			DialogTests.Run(dialog =>
			{
				TextBox code = DialogTests.Field<TextBox>(dialog, "textActivationCode");
				code.Text = "CODE";
				Assert.True(DialogTests.Field<Button>(dialog, "buttonActivate").Enabled);
				Assert.False(DialogTests.Field<Button>(dialog, "buttonRelease").Enabled);
				code.Text = string.Empty;
				Assert.False(DialogTests.Field<Button>(dialog, "buttonActivate").Enabled);
				Assert.True(DialogTests.Field<Button>(dialog, "buttonRelease").Enabled);
			});
		}

		[Fact]
		public void ActivateShowsTheServersRefusalOfThatCode()
		{
			DialogTests.Store();
			string serial = null;
			List<string> boxes = DialogTests.Run(dialog =>
			{
				serial = DialogTests.Field<TextBox>(dialog, "txtSerialNumber").Text;
				// Called directly because PerformClick does nothing on a disabled button. With no
				// code, no box appears, as the single expected box shows.
				DialogTests.Call(dialog, "buttonActivate_Click", null, EventArgs.Empty);
				DialogTests.Field<TextBox>(dialog, "textActivationCode").Text = "CODE-1";
				// Rewritten before the click: after a refusal the dialog reads storage again, as
				// the next assertion shows.
				DialogTests.Store("Feature\tf1\t1.0\t1\t");
				DialogTests.Field<Button>(dialog, "buttonActivate").PerformClick();
				Assert.Equal(new[] { "#868 #2708 #846" }, DialogTests.Field<TextBox>(dialog, "txtLicenses").Lines);
			});
			Assert.Equal(new[] { "#536|#488 Refused Request: rights id CODE-1 (count 1) for host " + serial }, boxes);
		}

		[Fact]
		public void CheckOnServerShowsNoRefusalButAnUnreachableServer()
		{
			DialogTests.Store();
			List<string> boxes = DialogTests.Run(dialog =>
			{
				DialogTests.Store("Feature\tf1\t1.0\t1\t");
				DialogTests.Field<Button>(dialog, "buttonCheckOnServer").PerformClick();
				Assert.Equal(new[] { "#868 #2708 #846" }, DialogTests.Field<TextBox>(dialog, "txtLicenses").Lines);
			});
			Assert.Empty(boxes);
			IWebProxy proxy = WebRequest.DefaultWebProxy;
			// Nothing listens on port 1, so the request fails with WebException. The finally
			// restores the proxy so later runs reach the server.
			WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:1");
			try
			{
				boxes = DialogTests.Run(dialog => DialogTests.Field<Button>(dialog, "buttonCheckOnServer").PerformClick());
			}
			finally
			{
				WebRequest.DefaultWebProxy = proxy;
			}
			Assert.StartsWith("#536|#574 System.Net.WebException" + Environment.NewLine, Assert.Single(boxes));
			// The refusal after the failure shows again: the failure left no dialog silent.
			Assert.Single(DialogTests.Run(dialog =>
			{
				DialogTests.Field<TextBox>(dialog, "textActivationCode").Text = "CODE-2";
				DialogTests.Field<Button>(dialog, "buttonActivate").PerformClick();
			}));
		}

		[Fact]
		public void ReleaseReturnsTheLicencesAndAsksForThemAgainAtCountZero()
		{
			DialogTests.Store("Feature\tf1\t1.0\t1\t2030-01-31", "Feature\tf2\t2.0\t3\t");
			string serial = null;
			List<string> boxes = DialogTests.Run(dialog =>
			{
				serial = DialogTests.Field<TextBox>(dialog, "txtSerialNumber").Text;
				DialogTests.Call(dialog, "buttonRelease_Click", null, EventArgs.Empty);
				// Release deletes the storage file rather than emptying it.
				Assert.False(File.Exists(DialogTests.Storage));
				Assert.Empty(DialogTests.Field<TextBox>(dialog, "txtLicenses").Lines);
			});
			// One refusal per stored feature, in file order, each at count 0.
			Assert.Equal(new[]
			{
				"#536|#488 Refused AddOrUpdate: feature f1 1.0 (count 0) for host " + serial,
				"#536|#488 Refused AddOrUpdate: feature f2 2.0 (count 0) for host " + serial
			}, boxes);
		}

		[Fact]
		public void UnreadableTrustedStorageShowsItsError()
		{
			DialogTests.Store("Feature\tf1\t1.0\tmany\t");
			// Load reads storage, so an empty job is enough to show this error.
			Assert.Equal(new[] { "#96|#660Unreadable line: Feature\tf1\t1.0\tmany\t" }, DialogTests.Run(dialog => { }));
		}

		[Fact]
		public void HandleExceptionReportsEachKindOfError()
		{
			ErrorCode[] interventions = { ErrorCode.InterventionFailedLicenseNoLongerAvailable, ErrorCode.InterventionFailedConfirmationCodeRequired, ErrorCode.InterventionFailedLocalTimeViolation, ErrorCode.InterventionFailedConfirmationCodeIncorrect };
			List<Exception> errors = interventions.Select(code => (Exception)new PublicLicensingException(code, "refused")).ToList();
			errors.Add(new PublicLicensingException(ErrorCode.FeatureNotFound, "missing"));
			errors.Add(new PublicLicensingException(ErrorCode.InvalidData, "unreadable"));
			errors.Add(new InvalidOperationException("plain"));
			DialogTests.Store();
			List<string> boxes = DialogTests.Run(dialog => errors.ForEach(error => DialogTests.Call(dialog, "HandleException", error)));
			string licensing = "#536|#574 " + typeof(PublicLicensingException) + Environment.NewLine;
			// All four intervention codes share one text. Concatenation adds the exception's
			// ToString, which carries type and message.
			List<string> expected = errors.Take(4).Select(error => licensing + "#612 processing the capability response " + error).ToList();
			expected.Add(licensing + "#632 acquiring license  " + errors[4]);
			expected.Add(licensing + errors[5]);
			// A non-licensing error shows only its type name and Message.
			expected.Add("#536|#574 System.InvalidOperationException" + Environment.NewLine + "plain");
			Assert.Equal(expected, boxes);
		}
	}
}
