/*
 * Tests for ValutaBeregner. They run the program's entry point and check its printed lines, sort
 * by ISO code and by name, look up entries by position and by ISO code, and check that a
 * non-positive rate is rejected. Udskrift captures console output: it swaps Console.In,
 * Console.Out and the current culture, then restores them in finally. Felt projects the first
 * three entries for comparison.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using Xunit;

namespace ValutaArray.Tests
{
	// Én klasse: testene omdirigerer Console, som er global, og må ikke køre parallelt
	public class ValutaBeregnerTests
	{
		// Kører handlingen med tom Console.In og invariant kultur og returnerer udskriften
		private static string Udskrift(Action handling)
		{
			// Save the globals first so that finally can restore them even if the action throws.
			TextReader ind = Console.In;
			TextWriter ud = Console.Out;
			CultureInfo kultur = CultureInfo.CurrentCulture;
			StringWriter skriver = new StringWriter();
			try
			{
				// Invariant culture makes floats print with a dot, for example "609.2", to match
				// the expected strings.
				CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
				// Empty input means any console read gets end of input instead of waiting for
				// input.
				Console.SetIn(new StringReader(""));
				Console.SetOut(skriver);
				handling();
			}
			finally
			{
				Console.SetIn(ind);
				Console.SetOut(ud);
				CultureInfo.CurrentCulture = kultur;
			}
			return skriver.ToString();
		}

		private static string[] Felt(ValutaBeregner vb, Func<Valutakurs, string> felt)
		{
			// Reads indices 0 to 2, so these tests assume exactly three rates.
			return Enumerable.Range(0, 3).Select(i => felt(vb[i])).ToArray();
		}

		[Fact]
		public void ProgrammetUdskriverKurserFejlOgUaendretAUD()
		{
			// Main is static, so the target is null; it gets an empty argument array.
			string tekst = Udskrift(() => typeof(ValutaBeregner).Assembly.EntryPoint.Invoke(null, new object[] { new string[0] }));
			string[] linjer = tekst.Split(Environment.NewLine);

			string[] kurser = { "navn:Amerika iso:USD kurs:609.2", "navn:Australien iso:AUD kurs:426.52", "navn:Canada iso:CAD kurs:469.18" };
			foreach (string kurs in kurser)
				Assert.Equal(2, linjer.Count(l => l == kurs));
			int fejl = Array.IndexOf(linjer, "Fejl:ValutaArray.FejlKursException: Kurs ikke gyldig: -607.08");
			Assert.InRange(fejl, 3, Array.LastIndexOf(linjer, kurser[1]));
		}

		[Fact]
		public void SorterSortererEfterIso()
		{
			ValutaBeregner vb = new ValutaBeregner();
			vb.sorter();
			Assert.Equal(new[] { "AUD", "CAD", "USD" }, Felt(vb, v => v.Iso));
		}

		[Fact]
		public void SorterPaaLandSortererEfterNavn()
		{
			ValutaBeregner vb = new ValutaBeregner();
			// sorter runs first, so SorterPåLand is tested on input already ordered by ISO code.
			vb.sorter();
			vb.SorterPåLand();
			Assert.Equal(new[] { "Amerika", "Australien", "Canada" }, Felt(vb, v => v.Navn));
		}

		[Fact]
		public void OpslagPaaPlads()
		{
			ValutaBeregner vb = new ValutaBeregner();
			Assert.Equal("AUD", vb[1].Iso);
			Assert.Same(vb[1], vb.getValutakurs(1));

			// Index 3 is one past the end. Besides throwing, the lookup prints the message that is
			// compared below.
			string tekst = Udskrift(() => Assert.Throws<IndexOutOfRangeException>(() => vb[3]));
			Assert.Equal("Der er fejl i index:3" + Environment.NewLine, tekst);
			tekst = Udskrift(() => Assert.Throws<IndexOutOfRangeException>(() => vb.getValutakurs(3)));
			Assert.Equal("Der er fejl i index:3" + Environment.NewLine, tekst);
		}

		[Fact]
		public void OpslagPaaIso()
		{
			ValutaBeregner vb = new ValutaBeregner();
			Assert.Equal("Canada", vb["CAD"].Navn);
			IndexOutOfRangeException fejl = Assert.Throws<IndexOutOfRangeException>(() => vb["EUR"]);
			Assert.Equal("Iso findes ikke", fejl.Message);
		}

		[Theory]
		[InlineData(0f)]
		[InlineData(-1.5f)]
		public void KursSkalVaerePositiv(float kurs)
		{
			Valutakurs val = new ValutaBeregner()["USD"];
			val.Kurs = 610.5f;
			Assert.Equal(610.5f, val.Kurs);

			// Both 0 and -1.5 must throw with a DivideByZeroException inside and leave the earlier
			// 610.5 in place.
			FejlKursException fejl = Assert.Throws<FejlKursException>(() => val.Kurs = kurs);
			Assert.IsType<DivideByZeroException>(fejl.InnerException);
			Assert.Equal(610.5f, val.Kurs);
		}
	}
}
