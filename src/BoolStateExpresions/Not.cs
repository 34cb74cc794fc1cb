using System;
using UnityEngine;



// CLASES CONCRETAS
namespace BoolStateExpresions
{
	public class Not : IBoolStateObserver, IValueStateObserver<Boolean>
	{
		private IBoolStateObserver _variable;
		private EventSlot<Boolean> _onChange = new EventSlot<Boolean>();



		// CONSTRUCTOR
		public Not(IBoolStateObserver variable)
		{
			_variable = variable;
			// Every change of the wrapped expression is forwarded negated through EventReverter.
			_variable.OnChange.Register(EventReverter);
		}



		// PROPIEDADES PUBLICAS
		public Boolean Value => !_variable.Value;



		// FUNCIONES PUBLICAS
		public Boolean Get() => !_variable.Value;



		// GETTERS
		public IEventRegister<Boolean> OnChange => _onChange;
		/// <summary>
		/// The true and false events are swapped: this expression becomes true exactly when the
		/// wrapped one becomes false.
		/// </summary>
		public IEventRegister OnTrueState => _variable.OnFalseState;
		public IEventRegister OnFalseState => _variable.OnTrueState;



		// EVENTOS
		// Si la variable booleana cambia, se invierte su estado para avisar a los subscriptores de que ha habido un cambio
		private void EventReverter(Boolean value)
		{
			// Subscribers receive the negated value, matching Value.
			_onChange.Trigger(!value);
		}



		// OVERRIDES
		// ToString
		public override String ToString()
		{
			return "( " + Value + " => !" + _variable + " )";
		}
	}
}
