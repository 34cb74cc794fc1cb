using System;
using UnityEngine;



// CLASES CONCRETAS
namespace BoolStateExpresions
{
	public class Or : ConditionalExpresion
	{
		// CONSTRUCTOR
		public Or(params IBoolStateObserver[] variables) : base(variables) { }



		// FUNCIONES NECESARIAS EN LA REDUCCION
		protected override Boolean CalculateValue()
		{
			// Stops at the first true operand; with no operands the result is false.
			for (int i = 0; i < _variables.Length; i++)
			{
				if (_variables[i].Value == true)
				{
					return true;
				}
			}

			return false;
		}



		// PROPIEDADES NECESARIAS PARA LA REPRESENTACION
		override protected String SIGN { get { return "||"; } }
	}
}
