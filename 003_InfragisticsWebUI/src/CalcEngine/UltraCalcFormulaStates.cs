/*
 * Packs two recalculation flags into one integer, bit 0x1 for RecalcVisible and bit 0x2 for
 * RecalcDeferred; a default value and Reset both leave every flag false.
 */
namespace Infragistics.WebUI.CalcEngine
{
	public struct UltraCalcFormulaStates
	{
		private int formulaStates;

		public bool RecalcVisible 
		{
			get 
			{
				return 0 != ( this.formulaStates & (int) 0x1 );
			}
			set 
			{
				if ( value ) 
					this.formulaStates |= 1;
				else 
					this.formulaStates &= unchecked((int)(~0x1));
			}
		}
		public bool RecalcDeferred 
		{
			get 
			{
				return 0 != ( this.formulaStates & (int) 0x2 );
			}
			set 
			{
				if ( value ) 
					this.formulaStates |= 2;
				else 
					this.formulaStates &= unchecked((int)(~0x2));
			}
		}

		public void Reset() 
		{
			this.formulaStates = 0;
		}
	}
}
