using System;

namespace RALNOZA.TILib.Positioner
{
    /// <summary>
    /// Receives debug text from the positioner implementation.
    /// </summary>
    public delegate void DebugMessageCallback(string str);

    public enum Axes
    {
        X,
        Y,
        Z,
        POL,
        THETA,
        PHI
    }

    /// <summary>
    /// Positions and limits are decimal values per axis; GetSupportedAxes lists the valid axes for
    /// the unit.
    /// </summary>
    public interface IPositioner
    {
        void SetDebugMessageCallback(DebugMessageCallback dbmsg);

        void InitPositioner();
        bool IsConnected();

        void Home();
        void Home(Axes axisName);
        void ResetControllerProcessor();
        Axes[] GetSupportedAxes();
        void SetZero(Axes axisName);
        void SetZeroAll();
        void StopMove();
        /// <summary>
        /// Both bounds are set together for one axis.
        /// </summary>
        void SetLimits(Axes axisName, Decimal lowerLimit, Decimal upperLimit);
        void ClearLimitSwitch(Axes axisName);
        Decimal GetPosition(Axes axisName);
        string GetPositionerName();
        string GetValidAxis();
        Decimal GetVelocity(Axes axisName);
        void SetVelocity(Axes axisName, Decimal velocity);

        void ClosePositioner(); 


        // Synchrynized to complete current move before setting new position.
        // Applicable only to the given axis. 
        void MoveOneAxis(Axes axisName, Decimal position);

        // Asynchronously starts the motion 
        // (does not wait untill the last move is done)
        // Applicable only to the given axis. 
        void MoveAxisRelative(Axes axisName, Decimal position);
	
	// Synchrynized return after the given coordinate was set
        void MoveTwoAxes(Axes axisOneName, Decimal positionOne, Axes axisTwoName, Decimal positionTwo);	
	
	// Asynchronously starts the motion 
        // (does not wait untill the last move is done)
        // Applicable only to the given axis.  
        void StartMoveOneAxis(Axes axisName, Decimal position);

	// Asynchronously starts the motion 
        // (does not wait untill the last move is done)
        // Applicable only to the given axis. 
        void StartMoveAxisRelative(Axes axisName, Decimal position);
	
	// Asynchronously starts the motion 
        // (does not wait untill the last move is done)
        void StartMoveTwoAxes(Axes axisOneName, Decimal positionOne, Axes axisTwoName, Decimal positionTwo);

        // Dwell time is interger time [ms]
        // phiPositions and thetaPositions must be the same length or 
        // both can be zero lenght.
        // where phiPositions[i] go with thetaPosition[i] for all i.
        void StartSweepList(
            Decimal[] phiPositions, 
            Decimal[] thetaPositions, 
            Boolean Trigger, 
            Int32 DwellTime);

        // Dwell time is interger time [ms]
        // This function manages much of the move.
        void StartSweepSphere(
            Axes primAxis,
            Decimal phiLL, Decimal phiUL, Decimal phiStep,
            Decimal thetaLL, Decimal thetaUL, Decimal thetaStep,
            Boolean Trigger, 
            Int32 DwellTime);		


        // Dwell time is interger time [ms]
        // This function manages much of the move.
        void StartSweepSpiral(Axes primAxis, decimal phiStep, decimal thetaLL, decimal thetaUL, decimal thetaStep, bool Trigger, int DwellTime);
	
        // returns the given array of potions
        // returns an empty array if no positions are available.
        Decimal[,] SweepPositions();
        
        // returns the given array of potions
        // returns an empty array if no positions are available.
        Decimal[,] SweepPositionsPending();

        // Returns (asynchorously) true if the current move is complete.
        // In the case of other move functions (called syncrhonously),
        // this value will always be true.
        bool MoveComplete();

        // Returns (asynchorously) true if the sweep function is 
        // finished iterating and is at the end of the entire table.
        // In the case of other move functions (called syncrhonously),
        // this value will always be true.
        bool MoveAtDiscretePointsComplete();    
    }
}
