extern alias MailBarrier;
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using System.Xml.Serialization;
using Xunit;
using M = MailBarrier::Module1;

public class MailBarrierTests
{
	// A small SMTP server on 127.0.0.1 (AUTH LOGIN offered) that returns every line it got.
	static Task<string> Smtp(TcpListener server) => Task.Run(() =>
	{
		using (TcpClient client = server.AcceptTcpClient())
		{
			NetworkStream stream = client.GetStream();
			StreamReader r = new StreamReader(stream);
			StreamWriter w = new StreamWriter(stream) { AutoFlush = true, NewLine = "\r\n" };
			StringBuilder log = new StringBuilder();
			bool data = false;
			int auth = 0;
			string line;
			w.WriteLine("220 localhost");
			while ((line = r.ReadLine()) != null)
			{
				log.Append(line).Append('\n');
				string cmd = line.ToUpper();
				if (data) { if (line == ".") { data = false; w.WriteLine("250 OK"); } }
				else if (auth > 0) w.WriteLine(auth++ == 1 ? "334 UGFzc3dvcmQ6" : "235 OK");
				else if (cmd.StartsWith("EHLO")) w.WriteLine("250-localhost\r\n250 AUTH LOGIN");
				else if (cmd.StartsWith("AUTH LOGIN")) { auth = 1; w.WriteLine("334 VXNlcm5hbWU6"); }
				else if (cmd.StartsWith("DATA")) { data = true; w.WriteLine("354 go"); }
				else if (cmd.StartsWith("QUIT")) { w.WriteLine("221 bye"); break; }
				else w.WriteLine("250 OK");
				if (auth > 2) auth = 0;
			}
			return log.ToString();
		}
	});

	[Fact]
	public async Task ReplyWithCardGoesThroughTheSendersRegisteredServer()
	{
		TcpListener dead = new TcpListener(IPAddress.Loopback, 0);
		dead.Start();
		int deadPort = ((IPEndPoint)dead.LocalEndpoint).Port;
		dead.Stop();
		TcpListener server = new TcpListener(IPAddress.Loopback, 0);
		server.Start();
		Task<string> log = Smtp(server);

		// Spsama.sai as 008's Server registration writes it: the password is Convertpsd's base64.
		string file = M.SAppFolder() + "Spsama.sai";
		byte[] saved = File.Exists(file) ? File.ReadAllBytes(file) : null;
		Directory.CreateDirectory(M.SAppFolder());
		MailBarrier::SPSD[] servers = {
			new MailBarrier::SPSD { A1 = "other@example.com", A2 = "127.0.0.1", B1 = deadPort },
			new MailBarrier::SPSD { A1 = "taro@example.com", A2 = "127.0.0.1", B1 = ((IPEndPoint)server.LocalEndpoint).Port, C1 = true, A4 = "taro", A6 = "c2VjcmV0" } };
		using (FileStream fs = new FileStream(file, FileMode.Create))
			new XmlSerializer(typeof(MailBarrier::SPSD[])).Serialize(fs, servers);
		try
		{
			M.SendMailData(32, "taro@example.com", "hanako@example.com;jiro@example.com", "Re: test", "hello", null, new[] { "" },
				new MailBarrier::PM { A1 = "Taro" }, new[] { "42", "Hanako", "taro@example.com" });
		}
		finally
		{
			if (saved == null) File.Delete(file); else File.WriteAllBytes(file, saved);
			server.Stop();
		}

		string text = await log;
		Assert.Contains("\nc2VjcmV0\n", text);
		Assert.Contains("X-Mail-Barrier-Card: 42", text);
		Assert.Contains("Taro", text.Substring(text.IndexOf("From:")));
		Assert.Contains("RCPT TO:<jiro@example.com>", text);
	}

	[Fact]
	public void Base64BodyKeepsOnlyBase64Characters()
	{
		string body = M.DisposeBase64("44GT44KT\r\n44Gr44Gh\r\n44Gv\r\n");
		Assert.Equal("こんにちは", Encoding.UTF8.GetString(Convert.FromBase64String(body)));
	}

	[Fact]
	public void QuotedPrintableJoinsSoftBreaksAndDecodesEscapes()
	{
		byte[] bytes = M.FromQuotedPrintableString("=E3=81=93=E3=82=93=\r\nabc=3D1\r\n");
		Assert.Equal("こんabc=1\r\n", Encoding.UTF8.GetString(bytes));
	}

	[Fact]
	public void MixedMailSplitsIntoBodyAndAttachment()
	{
		string type = "multipart/mixed;\r\n\tboundary=\"b1\"";
		string mail = "preamble\r\n--b1\r\nContent-Type: text/plain; charset=utf-8\r\nContent-Transfer-Encoding: base64\r\n\r\n44GT44KT\r\n"
			+ "--b1\r\nContent-Type: application/octet-stream; name=\"a.bin\"\r\nContent-Transfer-Encoding: base64\r\n\r\nAQID\r\n--b1--\r\n";
		string[] parts = M.MimeParts(M.HeaderValue("Content-Type: " + type, "Content-Type"), mail);
		Assert.Equal(2, parts.Length);
		string header = parts[0].Substring(0, parts[0].IndexOf("\r\n\r\n") + 2);
		Assert.Equal("こん", M.DecodeMailText(M.HeaderValue(header, "Content-Type"), M.HeaderValue(header, "Content-Transfer-Encoding"), parts[0].Substring(header.Length + 2)));
		Assert.Equal("a.bin", M.HeaderParameter(parts[1], "name"));
		Assert.Equal(new byte[] { 1, 2, 3 }, M.DecodeMailBytes("base64", parts[1].Substring(parts[1].IndexOf("\r\n\r\n") + 4)));
	}
}
