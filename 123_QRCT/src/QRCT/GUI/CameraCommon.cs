using System;

namespace QRCT.GUI
{
   /// <summary>
   /// Parameter identifiers for camera get and set commands; the numbers are sent as is, so
   /// existing values must not be renumbered.
   /// </summary>
   public enum CAMERA_PARAM_ID
   {
      STATE_READ_ONLY = 0,      // Read-only param - supported states 
      ACTIVE_CMD_READ_ONLY = 1, // Read-only param - current active command
      ZOOM = 2,                 // Zoom
      ENCODE_ROTATION = 3,      // Rotation, clockwise, in degrees - supported degrees LANDSCAPE: 0, 90, 180, 270; PORTRAIT: 0, 90, 180, 270
      SENSOR_POSITION = 4,      // camera_sensor_position_type:: FRONT or REAR
      CONTRAST = 5,             // Contrast - supported contrast levels: -2, -1, 0, 1, 2
      BRIGHTNESS = 6,           // Brightness - supported brightness levels: 1, 2, 3, 4, 5, 6 
      SHARPNESS = 7,            // Supported sharpness levels: 1, 2, 3
      EXPOSURE = 8,             // Supported exposure levels: 1, 2, 3
      WB = 9,                   // White balance - supported luma adaptation mode: aec, awb, awb_fl, afwd, af
      EFFECT = 10,              // Special image effect - supported effects - none, mono, negative, solarize, sepia, mosaic, emboss, whiteboard, blackboard, vintage
      AUDIO_FMT = 11,           // Supported audio format - ADTS, RAW, MP3, WMA, AMRNB, AMRWB
      FPS = 12,                 // Supported fps - 15, 30
      FLASH = 13,               // Supported flash - off, auto, always
      RED_EYE_REDUCTION = 14,   // Supported redeye reduction modes = off, always
      NIGHTSHOT_MODE = 15,      // Supported nightshot modes - off, auto, always
      REFLECT = 16,             // Supported reflection modes - none, x, y, xy
      PREVIEW_MODE = 17,        // Supported preview modes - auto-detect, 30 fps preview, 24 fps preview, 15 fps preview, 30 fps high quality preview, 24 fps high quality preview
      ANTIBANDING = 18,         // Supported anti-banding modes - off,fixed 50 Hz, fixed 60 Hz, auto

      /// <summary>
      /// Members from 19 on are both read and write, unlike the read-only members at 0 and 1.
      /// </summary>
      THUMBNAIL_WIDTH = 19,     // Read or write - supported JPEG encode width
      THUMBNAIL_HEIGHT = 20,    // Read or write - supported JPEG encode height
      /// <summary>
      /// Quality ranges from 1 as lowest to 100 as best.
      /// </summary>
      THUMBNAIL_QUALITY = 21    // Read or write - supported JPEG encode output quality, range from 1-100 (lowest to best)
   }

   public enum CAMERA_ORIENTATION
   {
      LANDSCAPE = 0,
      PORTRAIT = 1
   }

   /// <summary>
   /// Status codes returned for camera commands; 0 alone means success, and every other value is a
   /// distinct failure.
   /// </summary>
   public enum CAMERA_STATUS
   {
      SUCCESS = 0,                     /* Command handling passed                   */
      INVALID_STATE = 1,               /* Invalid state for the given command       */
      INVALID_PARM = 2,                /* Invalid parm for the given command        */
      INVALID_FORMAT = 3,              /* Invalid encoder format                    */
      NO_SENSOR = 4,                   /* Camera sensor open error                  */
      NO_MEMORY = 5,                   /* Memory allocation error                   */
      NOT_SUPPORTED = 6,               /* Command currently not supported           */
      FAILED = 7,                      /* Command failed                            */
      INVALID_STAND_ALONE_FORMAT = 8,  /* Change to stand-alone format not supported*/
      MALLOC_FAILED_STAND_ALONE = 9    /* Stand alone malloc fail                   */
   }

   public enum CAMERA_FORMAT
   {
      RAW = 0, 
      JPEG = 1
   }
}
