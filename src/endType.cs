/*
 * Enumerates fifteen end types, numbered from zero in declaration order.
 */
using UnityEngine;

public enum endType
{
	car,
	carOnFire,
	policeCar,
	police,
	choque,
	mountedPOlice,
	doge,
	trashCan,
	liter,
	tire,
	cone,
	coloredCar,
	hydro,
	burningCar,
	barrier
}
