using System;
using System.Collections;

namespace ValutaArray
{
	class ValutaArrayAppl
	{
		[STAThreadAttribute()]
		static void Main(string[] args)
		{
			// Beregner objekt
			ValutaBeregner vbArray = new ValutaBeregner();
			// Udskrift
			vbArray.udskriv();
			
			// set dollar kurs til negativ værdi
			Valutakurs val = vbArray["AUD"];
			try
			{
				// The setter throws before storing anything, so AUD keeps 426.52 and the second
				// printout matches the first.
				val.Kurs = -607.08f;
			}// try
			catch(FejlKursException fkEx)
			{
				Console.WriteLine("Fejl:" + fkEx.ToString());
			}// catch
			
			//Udskrift ValutaBeregner
			vbArray.udskriv();
			Console.ReadLine();
		}// Main
	}//Class ValutaArrayAppl

	// Class der holder på valutakurser
	public class ValutaBeregner
	{
		// representerer valutakurserne
		private Valutakurs[] valutakurser;
		
		public ValutaBeregner()
		{
			valutakurser = new Valutakurs[3];
			valutakurser[0] = new Valutakurs("Amerika","USD",609.20f);
			valutakurser[1] = new Valutakurs("Australien","AUD",426.52f);
			valutakurser[2] = new Valutakurs("Canada","CAD",469.18f);
		}// ValutaBeregner constructor
		
		// Udskriver hvert valutakurs-objekt i rækkefølgen som de ligger i array'et
		public void udskriv()
		{
			foreach(Valutakurs objektVal in valutakurser)
				Console.WriteLine(objektVal.ToString());
			// Each printout waits for Enter before returning.
			Console.ReadLine();
		}// udskriv
		
		// Sorterer valutakurser i forhold til iso (Ikke navn)
		public void sorter()
		{
			try
			{
				// Array.Sort uses Valutakurs.CompareTo and reports a failing comparison as
				// InvalidOperationException, which is only printed here.
				Array.Sort(valutakurser);
			}// try
			catch(InvalidOperationException objEx)
			{
				Console.WriteLine("Der kan ikke sorteres");
				Console.WriteLine("exception:" + objEx.ToString());
			}// catch
		}// sorter
		
		public void SorterPåLand()
		{
			Array.Sort(valutakurser, new SortValutakursILandeorden());
		}
		
		//  Metoden returnerer en reference til valutakursen på den angive plads i array'et 
		public Valutakurs getValutakurs(int index)
		{
			Valutakurs valRet = null;
			
			try
			{
				valRet = valutakurser[index];
			}// try
			catch (IndexOutOfRangeException IndEx)
			{
				Console.WriteLine("Der er fejl i index:" + index);
				// The error is logged and then passed on, so the caller still gets the exception.
				throw IndEx;
			} // catch
			return valRet;
		}
		
		// indexeringsoperatorer
		public Valutakurs this[int index]
		{
			get
			{
				Valutakurs valRet = null;
				
				try
				{
					valRet = valutakurser[index];
				}// try
				catch (IndexOutOfRangeException IndEx)
				{
					Console.WriteLine("Der er fejl i index:" + index);
					throw IndEx;
				} // catch
				return valRet;
			}
		}// indexeringsoperatorer

		// indexeringsoperatorer
		public Valutakurs this[string iso]
		{
			get
			{
				Valutakurs valRet = null;
				
				// The loop stops at the first match because valRet is then no longer null. The
				// match is case-sensitive.
				for(int i=0; i < valutakurser.Length && valRet == null; i++)
				{
					if(valutakurser[i].Iso.Equals(iso))
						valRet = valutakurser[i];
				}//for
				
				// An unknown ISO code throws instead of returning null.
				if(valRet == null)
					throw new IndexOutOfRangeException("Iso findes ikke");
				return valRet;
			}
		}// indexeringsoperatorer
		
	}//Class ValutaBeregner
	
	// Kastes når kurs ikke er positiv
	public class FejlKursException : ApplicationException
	{
		public FejlKursException(string message, Exception exception) : base(message, exception)
		{
		}
	}	
	
	// sortering på landenavne
	public class SortValutakursILandeorden : IComparer
	{
		public int Compare(object objLeft, object objRight)
		{
			Valutakurs objLeftV = (Valutakurs)objLeft;
			Valutakurs objRightV = (Valutakurs)objRight;
			
			// For example, Amerika, Australien, Canada keeps that order, whereas sorting by ISO
			// would put Australien first.
			return objLeftV.Navn.CompareTo(objRightV.Navn);
		}// Compare
	}//SortValutakursILandeorden
	
	public class Valutakurs : System.IComparable
	{
		private String navn;
		private String iso;
		private float kurs;
		
		public Valutakurs(String navn, String iso, float kurs)
		{
			this.navn = navn;
			this.iso = iso;
			this.kurs = kurs;
		}// Valutakurs constructor
		
		public String Navn
		{
			get {return navn;}
		}

		public String Iso
		{
			get {return iso;}
		}
		
		public float Kurs
		{
			get {return kurs;}
			set
			{
				// Zero is rejected as well as negative values, so a rate changed through this
				// setter always stays above zero.
				if(value <= 0)
				{
					// kast på fejl
					throw new FejlKursException("Kurs ikke gyldig: " + value, new DivideByZeroException());	
				}
				else
					kurs = value;
			}// set
		}// Kurs

		public override String ToString()
		{
			return "navn:" + navn + " iso:" + iso + " kurs:" + kurs;
		}// ToString

		// sorter efter iso
		public int CompareTo(Object obj)
		{
			Valutakurs valRight =  (Valutakurs)obj;
			// For example, USD, AUD, CAD sorts to AUD, CAD, USD.
			return iso.CompareTo(valRight.iso);
		}// CompareTo
	}//Valutakurs
}//namespace ValutaArray
