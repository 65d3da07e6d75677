namespace Bohr_Model_Generator
{
	/// <summary>
	/// What BohrModel draws in the middle of the nucleus.
	/// </summary>
	public enum Nucleus
	{
		//proton and neutron counts
		Info,
		//the element's symbol
		Symbol
	}
}
