using System;
using UnityEngine;



// CLASES CONCRETAS
namespace BoolStateExpresions
{
	public class And : ConditionalExpresion
	{
		// CONSTRUCTOR
		public And(params IBoolStateObserver[] variables) : base(variables) { }



		// FUNCIONES NECESARIAS EN LA REDUCCION
		protected override Boolean CalculateValue()
		{
			// Stops at the first false operand; with no operands the result is true.
			for (int i = 0; i < _variables.Length; i++)
			{
				if (_variables[i].Value == false)
				{
					return false;
				}
			}

			return true;
		}



		// PROPIEDADES NECESARIAS PARA LA REPRESENTACION
		override protected String SIGN { get { return "&&"; } }
	}
}
