/*
 * Checks that GetUrlFile returns the entire page, or an empty result on failure.
 */
using Xunit;

namespace MailCript.Tests
{
	public class Form1Tests
	{
		[Fact]
		public void GetUrlFileReturnsTheWholePage()
		{
			// 3000 filler characters then "fin" show the page isn't truncated.
			string page = new string('x', 3000) + "fin";
			Assert.Equal(page, new Form1().GetUrlFile(Form2Tests.Serve(page)));
			Assert.True(string.IsNullOrEmpty(new Form1().GetUrlFile("http://127.0.0.1:1/")));
		}
	}
}
