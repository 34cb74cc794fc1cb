using UnityEngine;

public interface IRayState : IValueState<Ray> { new Ray value { get; set; } }

// Interfaz para solo obtener el valor de una variable
public interface IRayStateObserver : IValueStateObserver<Ray> { new Ray value { get; } }

// Interfaz para solo modificar el valor de una variable
public interface IRayStateSetter : IValueStateSetter<Ray> { new Ray value { set; } }


// Clase que mantiene el valor de una variable, avisando a los subscriptores de los cambios que se produzcan en ella
public class RayState : IValueState<Ray>
{
    // VARIABLES Y PROPIEDADES
    private Ray _value;
    public Ray Value { get => _value; set => Setter(value); } // <- Función que modifica el valor.

    // EVENTOS
    private EventSlot<Ray> _onChange = new EventSlot<Ray>();
    public IEventRegister<Ray> OnChange => _onChange;



    // CONSTRUCTOR
    public RayState(Ray initialValue = new Ray()) { _value = initialValue; }



    // FUNCIONES
    // Función que getter publico
    public Ray Get() { return _value; }

    // Función que avisa a las clases subscriptoras cuando cambia la variable _value
    public void Setter(Ray value)
    {
        Vector3 newDirection = value.direction;
        Vector3 newOrigin = value.origin;
        // new Ray() leaves origin and direction at zero, so the first non-zero ray that is set
        // always notifies.
        Vector3 currentDirection = _value.direction;
        Vector3 currentOrigin = _value.origin;

        // The ray is stored and announced only if at least one of the six components differs
        // beyond the Mathf.Approximately tolerance. A ray that is close on every axis is dropped,
        // and no event fires.
        if (Mathf.Approximately(currentDirection.x, newDirection.x) == false || Mathf.Approximately(currentDirection.y, newDirection.y) == false || Mathf.Approximately(currentDirection.z, newDirection.z) == false
            || Mathf.Approximately(currentOrigin.x, newOrigin.x) == false || Mathf.Approximately(currentOrigin.y, newOrigin.y) == false || Mathf.Approximately(currentOrigin.z, newOrigin.z) == false)
        {
            _value = value;

            // The value is stored before the event fires, so handlers reading Value see the new
            // ray.
            _onChange.Trigger(value);
        }
    }

    // Función para los debug Log
    public override string ToString()
    {
        // Only {1} is used, so the output is "V2S(" plus the ray's own text plus ")".
        return string.Format("V2S({1})", typeof(Ray), _value);
    }
}
