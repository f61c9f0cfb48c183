using System.Drawing;
using System.Windows.Forms;
using eldefen.Common.Controls;
using Xunit;

namespace eldefen.Tests
{
	public class PasswordStrengthMeterTests
	{
		private static PasswordStrengthMeter.StrengthLevelConstants Rate(string strPassword)
		{
			using (var oMeter = new PasswordStrengthMeter())
			{
				oMeter.Evaluate(strPassword);
				return oMeter.StrengthLevel;
			}
		}

		[Fact]
		public void RatesWeakAndStrongPasswordTypedIntoInputControl()
		{
			using (var oBox = new TextBox())
			using (var oMeter = new PasswordStrengthMeter())
			{
				oMeter.InputControl = oBox;
				oBox.Text = "abc";
				Assert.Equal(PasswordStrengthMeter.StrengthLevelConstants.Weak, oMeter.StrengthLevel);
				Assert.Equal("Weak", oMeter.Controls["lblStrength1"].Text);

				oBox.Text = "Gr8#Kvx2";
				Assert.Equal(PasswordStrengthMeter.StrengthLevelConstants.Strong, oMeter.StrengthLevel);
				Assert.Equal("Strong", oMeter.Controls["lblStrength3"].Text);
				Assert.Equal("", oMeter.Controls["lblStrength1"].Text);
				Assert.Equal(Color.FromArgb(0x3A, 0xBB, 0x1C).ToArgb(), oMeter.Controls["lblStrength3"].BackColor.ToArgb());
				Assert.Equal(SystemColors.Control.ToArgb(), oMeter.Controls["lblStrength4"].BackColor.ToArgb());

				oBox.Text = "";
				Assert.Equal(PasswordStrengthMeter.StrengthLevelConstants.None, oMeter.StrengthLevel);
			}
		}

		[Fact]
		public void LengthAndCharacterSetsDecideTheLevel()
		{
			// 7 characters with 4 sets is still short of the 8 needed above Weak.
			Assert.Equal(PasswordStrengthMeter.StrengthLevelConstants.Weak, Rate("Gr8#Kvx"));
			// 8 characters from a single set is Medium.
			Assert.Equal(PasswordStrengthMeter.StrengthLevelConstants.Medium, Rate("kvxqzmtr"));
			// 13 characters, 3 sets: Strong; 14 makes Best.
			Assert.Equal(PasswordStrengthMeter.StrengthLevelConstants.Strong, Rate("Gr8Kvx2Qzm7Tn"));
			Assert.Equal(PasswordStrengthMeter.StrengthLevelConstants.Best, Rate("Gr8Kvx2Qzm7Tnw"));
		}

		[Fact]
		public void DictionaryWordsAndTheirVariationsAreMarkedDown()
		{
			// An exact dictionary word of 8 letters is Weak, not Medium.
			Assert.Equal(PasswordStrengthMeter.StrengthLevelConstants.Weak, Rate("Password"));
			// Look-alike symbols do not hide it from the Strong check: 4 sets and 9 characters, yet Medium.
			Assert.Equal(PasswordStrengthMeter.StrengthLevelConstants.Medium, Rate("P@ssw0rd1"));
		}
	}
}
