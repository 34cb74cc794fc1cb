using UnityEngine;

public interface IFloatState : IValueState<float> { float value { get;  set; } }

// Interfaz para solo obtener el valor de una variable
public interface IFloatStateObserver : IValueStateObserver<float> { new float value { get; } }

// Interfaz para solo modificar el valor de una variable
public interface IFloatStateSetter : IValueStateSetter<float> { new float value { set; } }


// Clase que mantiene el valor de una variable, avisando a los subscriptores de los cambios que se produzcan en ella
public class FloatState : IValueState<float>
{
    // VARIABLES Y PROPIEDADES
    private float _value;
    public float Value { get => _value; set => Setter(value); } // <- Función que modifica el valor.

    // EVENTOS
    private EventSlot<float> _onChange = new EventSlot<float>();
    public IEventRegister<float> OnChange => _onChange;



    // CONSTRUCTOR
    public FloatState(float initialValue = 0f) { _value = initialValue; }



    // FUNCIONES
    // Función que getter publico
    public float Get() { return _value; }

    // Función que avisa a las clases subscriptoras cuando cambia la variable _value
    public void Setter(float value)
    {
        // Values within the Mathf.Approximately tolerance count as unchanged: nothing is stored
        // and no event fires, so tiny drifts never notify subscribers.
        if (Mathf.Approximately(_value, value))
        {
            return;
        }

        _value = value;

        // The value is stored before the event fires, so handlers that read Value see the new
        // number.
        _onChange.Trigger(value);
    }

    // Función para los debug Log
    public override string ToString()
    {
        // Only {1} is used, so 2.5 prints as "FS(2.5)".
        return string.Format("FS({1})", typeof(float), _value);
    }
}
