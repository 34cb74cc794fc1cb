/*
 * Base of boolean expressions over other boolean observers. The value is computed once at
 * construction and recomputed whenever an operand changes. Events fire only when the result flips,
 * and subclasses supply the formula and the sign that ToString uses.
 */
using System;



// CLASE BASE
namespace BoolStateExpresions
{
	// Keeps the value of its operands' expression and recalculates it whenever an operand changes.
	public abstract class ConditionalExpresion : IBoolStateObserver, IValueStateObserver<Boolean>
	{
		protected IBoolStateObserver[] _variables;
		private Boolean _value;
		private EventSlot<Boolean> _onChange = new EventSlot<Boolean>();
		private EventSlot _onTrueState = new EventSlot();
		private EventSlot _onFalseState = new EventSlot();



		// CONSTRUCTOR
		protected ConditionalExpresion(params IBoolStateObserver[] variables)
		{
			_variables = variables;
			// Runs from the base constructor, before any subclass constructor body, so
			// CalculateValue can rely only on _variables.
			_value = CalculateValue();
			for (int i = 0; i < _variables.Length; i++)
			{
				_variables[i].OnChange.Register(Recalculate);
			}
		}



		// PROPIEDADES PUBLICAS
		public Boolean Value => _value;

		public Boolean Get() => _value;

		public IEventRegister<Boolean> OnChange => _onChange;
		public IEventRegister OnTrueState => _onTrueState;
		public IEventRegister OnFalseState => _onFalseState;



		protected abstract Boolean CalculateValue();

		protected abstract String SIGN { get; }



		// EVENTOS
		private void Recalculate()
		{
			var value = CalculateValue();
			// An unchanged result raises no event.
			if (value == _value)
			{
				return;
			}
			_value = value;
			// OnChange fires before OnTrueState or OnFalseState.
			_onChange.Trigger(value);
			if (value)
			{
				_onTrueState.Trigger();
			}
			else
			{
				_onFalseState.Trigger();
			}
		}



		// OVERRIDES
		public override String ToString()
		{
			// For example, two operands with SIGN "&&" print as "( True => A && B )", using each
			// operand's own ToString.
			return "( " + Value + " => " + String.Join(" " + SIGN + " ", (object[])_variables) + " )";
		}
	}
}
