/*
 * Checks MailBarrier's sending path against a local aiosmtpd server, and its decoding helpers for
 * base64 and quoted-printable mail bodies.
 */
extern alias MailBarrier;
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Xml.Serialization;
using Xunit;
using M = MailBarrier::Module1;

public class MailBarrierTests
{
	// Debian's python3-aiosmtpd on 127.0.0.1: prints each mail it gets and each AUTH password.
	static Process Smtp(int port) => Process.Start(new ProcessStartInfo("/usr/bin/python3", "-u -c \"import time; from aiosmtpd.controller import Controller; "
		+ "from aiosmtpd.handlers import Debugging; from aiosmtpd.smtp import AuthResult; Controller(Debugging(), '127.0.0.1', " + port
		+ ", authenticator=lambda *a: print(a[4].password.decode()) or AuthResult(success=True), auth_require_tls=False).start(); print('ready'); time.sleep(60)\"")
		{ UseShellExecute = false, RedirectStandardOutput = true });

	[Fact]
	public void ReplyWithCardGoesThroughTheSendersRegisteredServer()
	{
		// Two free ports: ports[0] has no server, ports[1] gets aiosmtpd.
		TcpListener[] free = { new TcpListener(IPAddress.Loopback, 0), new TcpListener(IPAddress.Loopback, 0) };
		int[] ports = new int[2];
		// Port 0 makes the system pick a free port. The listeners are stopped right away, so
		// ports[0] stays unused and ports[1] is free for aiosmtpd.
		for (int i = 0; i < 2; i++) { free[i].Start(); ports[i] = ((IPEndPoint)free[i].LocalEndpoint).Port; }
		foreach (TcpListener listener in free) listener.Stop();
		Process smtp = Smtp(ports[1]);

		// Spsama.sai as Timer and Time Alarm's server registration writes it: the password is Convertpsd's base64.
		string file = M.SAppFolder() + "Spsama.sai";
		// Any existing Spsama.sai is kept and restored in the finally block.
		byte[] saved = File.Exists(file) ? File.ReadAllBytes(file) : null;
		Directory.CreateDirectory(M.SAppFolder());
		// The first entry points at the port with no server, so the mail could only arrive if the
		// entry whose A1 matches the sender is chosen.
		MailBarrier::SPSD[] servers = {
			new MailBarrier::SPSD { A1 = "other@example.com", A2 = "127.0.0.1", B1 = ports[0] },
			new MailBarrier::SPSD { A1 = "taro@example.com", A2 = "127.0.0.1", B1 = ports[1], C1 = true, A4 = "taro", A6 = "c2VjcmV0" } };
		using (FileStream fs = new FileStream(file, FileMode.Create))
			new XmlSerializer(typeof(MailBarrier::SPSD[])).Serialize(fs, servers);
		try
		{
			// Sending waits for aiosmtpd's "ready" line, so the server is listening before the
			// mail goes out.
			Assert.Equal("ready", smtp.StandardOutput.ReadLine());
			// Recipients are separated by ';'. The first element of the last array is what the
			// X-Mail-Barrier-Card header is expected to carry.
			M.SendMailData(32, "taro@example.com", "hanako@example.com;jiro@example.com", "Re: test", "hello", null, new[] { "" },
				new MailBarrier::PM { A1 = "Taro" }, new[] { "42", "Hanako", "taro@example.com" });
		}
		finally
		{
			if (saved == null) File.Delete(file); else File.WriteAllBytes(file, saved);
			// The server is killed before ReadToEnd, so the read reaches the end of its output
			// instead of waiting for the 60-second sleep.
			smtp.Kill();
		}

		string text = smtp.StandardOutput.ReadToEnd();
		// The first printed line is the password the authenticator received, which shows the
		// client logged in with the stored credentials.
		Assert.StartsWith("secret\n", text);
		Assert.Contains("X-Mail-Barrier-Card: 42", text);
		// The search starts at the From: header, so only that header and what follows must contain
		// PM.A1.
		Assert.Contains("Taro", text.Substring(text.IndexOf("From:")));
		Assert.Contains("jiro@example.com", text.Substring(text.IndexOf("To:")));
	}

	[Fact]
	public void Base64BodyKeepsOnlyBase64Characters()
	{
		// Line breaks and tabs are stripped, leaving only the base64 characters in their original
		// order.
		Assert.Equal("44GT44KT44Gr44Gh44Gv", M.DisposeBase64("44GT44KT\r\n44Gr44Gh\r\n\t44Gv\r\n"));
	}

	[Fact]
	public void QuotedPrintableJoinsSoftBreaksAndDecodesEscapes()
	{
		// The =\r\n soft break is removed, each =XX becomes one raw byte, and =3D gives '='; the
		// final hard line break is kept.
		byte[] bytes = M.FromQuotedPrintableString("=E3=81=93=E3=82=93=\r\nabc=3D1\r\n");
		Assert.Equal("こんabc=1\r\n", Encoding.UTF8.GetString(bytes));
	}
}
