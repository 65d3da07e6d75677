using System.ComponentModel;

namespace Bohr_Model_Generator
{
	public class Element
	{
		public Element () {}
		
		public Element (string name, int atomNum, uint[] shells, double mass, string symbol)
		{
			Name = name;
			
			AtomicNumber = atomNum;
			Shells = shells;
			AtomicMass = mass;
			Symbol = symbol;
		}

		//THESE PROPERTIES ARE CALLED MORE THAN ONCE AND NOT REALLY OPTIMIZED, BUT FOR NOW IT'S GOOD ENOUGH
		
		//read only properties
		[Browsable(false)] //dont need those properties showing up
		public uint GetTotalElectrons
		{
			get 
			{ 
				uint total = 0;
				
				// Throws if Shells is null.
				foreach (uint i in Shells)
				{
					total += i;
				}
				
				return total;
			}
		}
		
		[Browsable(false)] //dont need those properties showing up
		public int Neutrons
		{
			get
			{
				//round up mass
				return (int)(AtomicMass - AtomicNumber + 0.5);
			}
		}
 
		
		public override string ToString()
		{
			//what to show when making a list
			return Name + " " + Symbol;
		}

		//properties
		[Description("The name of the element")]
		public string Name { get; set; }
		
		[Description("The atomic number of the element which is also the proton count")]
		public int AtomicNumber { get; set; }
		
		/// <summary>
		/// BohrModel draws one ring per entry, so an empty array breaks layout through division by
		/// zero.
		/// </summary>
		[Description("The shell configuration of the element")]
		public uint[] Shells { get; set; }
		
		[Description("The atomic mass of the element")]
		public double AtomicMass { get; set; }
		
		[Description("The atomic symbol of the element")]
		public string Symbol { get; set; }
	}
}
