using System;
using System.Linq;

namespace SubSysFPrint
{
    /// <summary>
    /// Numeric values are explicit and non-contiguous (5, 7 and 10 through 9998 are unused), so a
    /// code is identified by its number; never renumber a member or fill a gap without matching the
    /// code that produces the value.
    /// </summary>
    public enum FTMStatus
    {
        SUCCESS = 0,
        ERROR = 1,
        INVALID_ARGUMENT = 2,
        SENSOR_NOT_AVAILABLE = 3,
        SENSOR_NOT_INITIALIZED = 4,
        SENSOR_BUSY = 6,
        /// <summary>
        /// Sits far above the other codes so that it can never collide with a code added in the gap
        /// below it.
        /// </summary>
        FAILED = 9999
    }


    /// <summary>
    /// Values run 0 to 13 with no gaps, so each ID can also serve as a zero-based index into a
    /// table of 14 scan parameters.
    /// </summary>
    public enum ScanParameterID
    {
        DBIAS_V1 = 0,
        DBIAS_V2 = 1,
        DBIAS_V3 = 2,
        DBIAS_V4 = 3,
        RBIAS_V1 = 4,
        RBIAS_V2 = 5,
        RBIAS_V3 = 6,
        RBIAS_V4 = 7,
        TBG_FREQ = 8,
        TBG_ENABLE = 9,
        RANGE_GATE_DELAY = 10,
        RANGE_GATE_WIDTH = 11,
        TEMPERATURE_SLOPE = 12,
        TEMPERATURE_OFFSET = 13
    }

    /// <summary>
    /// IDs are explicit and sparse (1, 7, 8, 10 to 15 and 20 are unused); only existing numbers are
    /// valid test selectors.
    /// </summary>
    public enum TestID
    {
        DIGITAL_TEST = 2,
        /// <summary>
        /// Kept with its number even though it is marked obsolete, so that the IDs after it keep
        /// their values.
        /// </summary>
        TFT_TEST = 3,            //!< OBSOLETE: Sensor Tx Field effect Transistor (FET) test.
        RX_TEST = 4,             //!< Sensor Rx FET test. The sensor capcacitive matrix integrity is tested.
        TX_TEST = 5,             //!< Sensor Tx  FET test.
        NOISE_TEST = 6,
        IMAGE_QUALITY_TEST = 9,  //!< Image Quality Test.  10% of pixels are used to probe any deadspots
        RESET = 16,              //!< Sensor Reset. Puts the sensor under test to Idle.
        SCAN_IMAGE = 17,           //!< Scan an image. See ScanData
        BG_ESTIMATION = 18,      //!< Background Estimation.
        TEMPERATURE_TEST = 19,   //!< Test the temperature sensor by comparing the measured temperature value to the passed ambient temperature.
        PSF_CALIBRATION = 21,
        AUTO_INSPECTION = 22,
        PSF_PHASE_TEST = 23,
        BOOST_REGULATION_TEST = 24
    };

     /**
       * @ingroup common
       * Types of parameters that can be used to configure each SubSysFprints available test.
       */
    public enum TestParameterID
    {
        TEST_TFT_START = 1, // Start parameter for TFT test
        TEST_TFT_END, // Stop value for TFT test
        TEST_TFT_STEP, // Step increment for TFT test
        TEST_TFT_MEDIAN_LL, // Median Lower Limit for TFT test
        TEST_TFT_MEDIAN_UL, // Median Upper Limit for TFT test
        TEST_RX_START, // Start parameter for RX test
        TEST_RX_END, // Stop value for RX test
        TEST_RX_STEP, // Step increment for RX test
        TEST_RX_MEDIAN_LL, // Median Lower Limit for RX test
        TEST_RX_MEDIAN_UL, // Median Upper Limit for RX test
        TEST_TX_MEDIAN_LL, // Median Lower Limit for TX test
        TEST_TX_MEDIAN_UL, // Median Upper Limit for TX test
        TEST_NOISE_TBOFF_LL, // Lower limit for Noise test with transmit off
        TEST_NOISE_TBOFF_UL, // Upper limit for Noise test with transmit off
        TEST_NOISE_TBON_LL, // Lower limit for Noise test with transmit on
        TEST_NOISE_TBON_UL, // Upper limit for Noise test with transmit on
        TEST_IQ_LL, // Lower limit for IQ test
        TEST_IQ_UL, // Upper limit for IQ test
        /// <summary>
        /// Given in Kelvins, so a room at 25 degrees Celsius is passed as about 298.
        /// </summary>
        TEST_TEMP_AMBIENT, // Ambient temperature in Kelvins for temperature test
        TEST_DBIAS_START, // Starting parameter for DBIAS
        TEST_DBIAS_END, // Ending parameter for DBIAS
        TEST_DBIAS_STEP, // Step increment DBIAS
        TEST_FREQ_START, // Starting parameter for frequency
        TEST_FREQ_END, // Ending parameter for freqiency
        TEST_FREQ_STEP, // Step increment frequency
        TEST_RGD_START, // Starting parameter for range gate delay
        TEST_RGD_END, // Stop parameter for range gate delay
        TEST_RGD_STEP, // Step increment for range gate delay
        TEST_SNR_LL, // Lower limit for SNR
        TEST_SNR_UL, // Upper limit for SNR
        /// <summary>
        /// Takes 0, 1 or 2; other values fall outside the listed modes.
        /// </summary>
        SCAN_MODE, // Scan mode selection (0-select based on MMU, 1-Fast scan, 2-Safe scan)
        TEST_DBIAS_BACKOFF, // Diff value applied to DBIAS range for test
        TEST_BGE_FREQUENCY_STEP_SIZE, // Step size for frequency during BGE analysis
        TEST_BGE_NUM_FREQUENCY_STEPS, // Number of frequencies to step during BGE analysis
        TEST_BGE_RGD_STEP_SIZE, // Step size for rgd during BGE analysis
        TEST_BGE_NUM_RGD_STEPS, // Number of rgd steps during BGE analysis
        TEST_BGE_NUM_BASIS_VECTORS, // Number of basis vectors during BGE analysis
        TEST_BGE_NUM_BASIS_SMALL_VECTORS, // Number of small basis vectors during BGE analysis
        TEST_TEMPERATURE_REF, // Temperature reference value for temperature test
        /// <summary>
        /// Used only when TEST_TEMPERATURE_REF cannot be supplied.
        /// </summary>
        TEST_TEMPERATURE_MAX, // Max temperature for temperature test when TEST_TEMPERATURE_REF is not available
        TEST_IQ_MIN_ROTATION_ANGLE, // Min Rotation angle for IQ
        TEST_IQ_MAX_ROTATION_ANGLE, // Max Rotation angle for IQ
        TEST_IQ_STEP_ROTATION_ANGLE, // Step size for rotation angle for IQ
        TEST_IQ_NUM_TEMPLATES, // Number of images used
        TEST_NOISE_NUM_SCANS, // Number of noise scans
        TEST_POWER_MODE, // Mode in which the Sensor has to be placed during the finger detect phase
        TEST_POWER_DURATION, // Duration in which the Sensor has to be in low power during the finger detect phase.

        TEST_PSF_F_RANGE, // Frequency Range for PSF
        TEST_PSF_F_NUM_IMAGES, // Number of images for PSF

        TEST_IQ_ENABLE_PSF, // Indicates if PSF computation is needed

        TEST_IQ_FREQ_STEP,	// calibration frequency step
        /// <summary>
        /// Expressed as an offset from the last successful calibration point, not as an absolute
        /// frequency.
        /// </summary>
        TEST_IQ_FREQ_NP,	// frequency offset from previous successful calibration point
        TEST_IQ_RGD_STEP,	// calibration RGD step
        TEST_IQ_RGD_NP,		// RGD offset from previous successful calibratin point
        TEST_IQ_SNR_TEMPLATE, // Enables/disables IQ SNR template usage
        TEST_PSF_TEMPLATE, // Enables/disables PSF template usage

        TEST_IQ_ROTATION_TYPE, // Rotation type information

        TEST_IQ_INTERPOLATION_METHOD, // Interpolation method used when doing the rotations

        TEST_IQ_MIN_CORRELATION_PERCENT, //Min correlation value between aligned images for the iq test to pass
        TEST_PSF_CROP,				// Cropping method used while computing the PSF
        TEST_PSF_CROP_X,				// Start pixel (x-axis) of the cropping region
        TEST_PSF_CROP_Y,				// Start pixel (y-axis) of the cropping region
        TEST_PSF_CROP_W,				// Width of the cropping region
        TEST_PSF_CROP_H,				// Height of the cropping region

        TEST_PSF_PHASE_LL,  // Lower limit for PSF test
        TEST_PSF_PHASE_UL,  // Upper limit for PSF test
        TEST_PSF_FREQUENCY, // Frequency used for PSF test

        FIPP_FRAME_DEPTH, // FIPP Frame Depth

        CBGE_DISABLE, // Disable CBGE

		/// <summary>
		/// This is the last member and the highest ID, 72 by implicit counting from 1; append new
		/// parameters after it.
		/// </summary>
		TEST_BOOST_CURR_LIMIT // Current Limit for BOOST regulation test
    };

    /// <summary>
    /// Two states only: a test is either running or the tool is idle after finishing.
    /// </summary>
    public enum TestStatus
    {
        IDLE_COMPLETE,
        EXECUTING_TEST
    }
}
