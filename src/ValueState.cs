using System;
using UnityEngine;

// Interfaz para obtener y modificar el valor de una variable
public interface IValueState<T> : IValueStateObserver<T>, IValueStateSetter<T> where T : struct {}

// Clase que mantiene el valor de una variable, avisando a los subscriptores de los cambios que se produzcan en ella
[Serializable] public class ValueState<T> : IValueState<T> where T : struct
{
    // VARIABLES Y PROPIEDADES
    private T _value;
    public T Value { get => _value; set => Setter(value); } // <- Función que modifica el valor.

    // EVENTOS
    private EventSlot<T> _onChange = new EventSlot<T>();
    public IEventRegister<T> OnChange => _onChange;



    // CONSTRUCTOR
    public ValueState(T initialValue = default(T)) { _value = initialValue; }



    // FUNCIONES
    // Función que getter publico
    public T Get() { return _value; }

    // Función que avisa a las clases subscriptoras cuando cambia la variable _value
    public void Setter(T value)
    {
        // Because T is a struct, _value always holds a value to call Equals on. Equal values skip
        // both the store and the event.
        if (_value.Equals(value))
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
        // For an int holding 3, this prints "VS<System.Int32>(3)".
        return string.Format("VS<{0}>({1})", typeof(T), _value);
    }
}
