using UnityEngine;

public interface IIntState : IValueState<int> { new int value { get; set; } }

// Interfaz para solo obtener el valor de una variable
public interface IIntStateObserver : IValueStateObserver<int> { new int value { get; } }

// Interfaz para solo modificar el valor de una variable
public interface IIntStateSetter : IValueStateSetter<int> { new int value { set; } }


// Clase que mantiene el valor de una variable, avisando a los subscriptores de los cambios que se produzcan en ella
public class IntState : IValueState<int>
{
    // VARIABLES Y PROPIEDADES
    private int _value;
    public int Value { get => _value; set => Setter(value); } // <- Función que modifica el valor.

    // EVENTOS
    private EventSlot<int> _onChange = new EventSlot<int>();
    public IEventRegister<int> OnChange => _onChange;



    // CONSTRUCTOR
    public IntState(int initialValue = 0) { _value = initialValue; }



    // FUNCIONES
    // Función que getter publico
    public int Get() { return _value; }

    // Función que avisa a las clases subscriptoras cuando cambia la variable _value
    public void Setter(int value)
    {
        // Equal values skip the update.
        if (_value == value)
        {
            return;
        }

        _value = value;

        // The value is stored before the event fires, so handlers see the new value.
        _onChange.Trigger(value);
    }

    // Función para los debug Log
    public override string ToString()
    {
        // For example, 5 prints as "IS(5)".
        return string.Format("IS({1})", typeof(int), _value);
    }
}
