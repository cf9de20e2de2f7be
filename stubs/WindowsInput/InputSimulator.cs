/*
 * Stand-in for WindowsInput.InputSimulator, from a package no registry serves. The on-screen
 * keyboard constructs one and never calls it, so only the constructor is here.
 */
namespace WindowsInput
{
	public class InputSimulator
	{
	}
}
