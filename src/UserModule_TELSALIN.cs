using System;
using Crestron.SimplSharp;
using Crestron.Logos.SplusObjects;
using Crestron.Logos.SplusLibrary;

namespace UserModule_TELSALIN
{
    /// <summary>
    /// Runs inside the S+ runtime that SplusObject provides. LogosSplusInitialize creates and
    /// registers the signals, parameters and event handlers, and LogosSimplSharpInitialize creates
    /// the HTTPS client. Each event or wait handler starts with SplusThreadStartCode, and several
    /// handlers can reach the same fields: IREADY, the ring positions, MCOMMAND and the scratch
    /// strings.
    /// </summary>
    public class UserModuleClass_TELSALIN : SplusObject
    {
        /// <summary>
        /// Static, so a single critical section is shared by every instance of this module class.
        /// </summary>
        static CCriticalSection g_criticalSection = new CCriticalSection();
        
        /// <summary>
        /// Join numbers of the digital inputs, counted from 0. VIDEO_INPUT_SELECT begins at 13 and
        /// takes four consecutive numbers, 13 to 16, as set up in LogosSplusInitialize.
        /// </summary>
        const uint UVC_LEFT__DigitalInput__ = 0;
        const uint UVC_RIGHT__DigitalInput__ = 1;
        const uint UVC_UP__DigitalInput__ = 2;
        const uint UVC_DOWN__DigitalInput__ = 3;
        const uint UVC_ZOOM_IN__DigitalInput__ = 4;
        const uint UVC_ZOOM_OUT__DigitalInput__ = 5;
        const uint GETIP__DigitalInput__ = 6;
        const uint REBOOTDEVICE__DigitalInput__ = 7;
        const uint FACTORYDEFAULT__DigitalInput__ = 8;
        const uint GET_API_TOKEN__DigitalInput__ = 9;
        const uint GENERATE_NEW_API_TOKEN__DigitalInput__ = 10;
        const uint POLL__DigitalInput__ = 11;
        const uint DEBUG__DigitalInput__ = 12;
        const uint VIDEO_INPUT_SELECT__DigitalInput__ = 13;
        /// <summary>
        /// Analog inputs and the serial buffer input share one numbering from 0, with RX$ as number
        /// 4.
        /// </summary>
        const uint AUDIO_INPUT_SELECT__AnalogSerialInput__ = 0;
        const uint AUDIO_SWITCHING_MODE__AnalogSerialInput__ = 1;
        const uint VIDEO_SWITCHING_MODE__AnalogSerialInput__ = 2;
        const uint HDMI_OUT_RESOLUTION__AnalogSerialInput__ = 3;
        const uint RX__DOLLAR____AnalogSerialInput__ = 4;
        /// <summary>
        /// The only digital output. It shows whether the web API has answered: a response sets it
        /// to 1, and a reply timeout sets it to 0.
        /// </summary>
        const uint IPCONECTED_FB__DigitalOutput__ = 0;
        /// <summary>
        /// Analog and string outputs share one numbering from 0 to 15, with TX$ last.
        /// </summary>
        const uint VIDEO_INPUT_SOURCE_FB__AnalogSerialOutput__ = 0;
        const uint AUDIO_INPUT_SOURCE_FB__AnalogSerialOutput__ = 1;
        const uint VIDEO_SWITCHING_MODE_FB__AnalogSerialOutput__ = 2;
        const uint AUDIO_SWITCHING_MODE_FB__AnalogSerialOutput__ = 3;
        const uint HDMI_OUT_RESOLUTION_FB__AnalogSerialOutput__ = 4;
        const uint USB_RESOLUTION_FB__AnalogSerialOutput__ = 5;
        const uint INPUT1_RES__AnalogSerialOutput__ = 6;
        const uint INPUT2_RES__AnalogSerialOutput__ = 7;
        const uint INPUT3_RES__AnalogSerialOutput__ = 8;
        const uint INPUT4_RES__AnalogSerialOutput__ = 9;
        const uint FIRMV__AnalogSerialOutput__ = 10;
        const uint BOARDV__AnalogSerialOutput__ = 11;
        const uint TEMP_C__AnalogSerialOutput__ = 12;
        const uint DEVICE_IP__AnalogSerialOutput__ = 13;
        const uint DEVICE_MAC__AnalogSerialOutput__ = 14;
        const uint TX__DOLLAR____AnalogSerialOutput__ = 15;
        /// <summary>
        /// Parameter numbers start at 10. COMMMODE selects the transport: the exact text Serial
        /// selects the serial port, and the exact text IP enables the web client setup in
        /// FunctionMain.
        /// </summary>
        const uint COMMMODE__Parameter__ = 10;
        const uint IP__Parameter__ = 11;
        const uint USER__Parameter__ = 12;
        const uint PASS__Parameter__ = 13;
        
        DigitalInput UVC_LEFT;
        DigitalInput UVC_RIGHT;
        DigitalInput UVC_UP;
        DigitalInput UVC_DOWN;
        DigitalInput UVC_ZOOM_IN;
        DigitalInput UVC_ZOOM_OUT;
        DigitalInput GETIP;
        DigitalInput REBOOTDEVICE;
        DigitalInput FACTORYDEFAULT;
        DigitalInput GET_API_TOKEN;
        DigitalInput GENERATE_NEW_API_TOKEN;
        DigitalInput POLL;
        DigitalInput DEBUG;
        /// <summary>
        /// Four digital inputs indexed from 1. The push handler reads which element fired and sends
        /// that number as the video input.
        /// </summary>
        InOutArray<DigitalInput> VIDEO_INPUT_SELECT;
        AnalogInput AUDIO_INPUT_SELECT;
        AnalogInput AUDIO_SWITCHING_MODE;
        AnalogInput VIDEO_SWITCHING_MODE;
        AnalogInput HDMI_OUT_RESOLUTION;
        /// <summary>
        /// Serial receive buffer. Its change handler takes it apart line by line.
        /// </summary>
        BufferInput RX__DOLLAR__;
        /// <summary>
        /// Set to 1 on every web response and to 0 when a reply timeout expires in either mode.
        /// </summary>
        DigitalOutput IPCONECTED_FB;
        AnalogOutput VIDEO_INPUT_SOURCE_FB;
        AnalogOutput AUDIO_INPUT_SOURCE_FB;
        StringOutput VIDEO_SWITCHING_MODE_FB;
        StringOutput AUDIO_SWITCHING_MODE_FB;
        StringOutput HDMI_OUT_RESOLUTION_FB;
        StringOutput USB_RESOLUTION_FB;
        StringOutput INPUT1_RES;
        StringOutput INPUT2_RES;
        StringOutput INPUT3_RES;
        StringOutput INPUT4_RES;
        StringOutput FIRMV;
        StringOutput BOARDV;
        StringOutput TEMP_C;
        StringOutput DEVICE_IP;
        StringOutput DEVICE_MAC;
        StringOutput TX__DOLLAR__;
        /// <summary>
        /// Compared as whole text against Serial and IP throughout, so the comparison is exact.
        /// </summary>
        StringParameter COMMMODE;
        StringParameter IP;
        StringParameter USER;
        StringParameter PASS;
        /// <summary>
        /// HTTPS client created in LogosSimplSharpInitialize. Its response delegate is attached
        /// only in FunctionMain, and only in IP mode.
        /// </summary>
        HttpsUtility.Symbols.SimplHttpsClient OBJ;
        /// <summary>
        /// Scratch index used by the serial parser to pick the STEMP slot for GETVIDEOFORMATS text.
        /// UPDATEAUDIOINFO, UPDATEVIDEOINFO and CAM230JSONPARSE each declare their own I, which
        /// hides this field inside them.
        /// </summary>
        ushort I = 0;
        /// <summary>
        /// START is the 1-based position where a value begins, and END is a length rather than an
        /// end position; both are passed in that form to Functions.Mid. The serial parser and the
        /// token branch of STATUSPARSERHTTP reuse these two fields.
        /// </summary>
        ushort START = 0;
        ushort END = 0;
        /// <summary>
        /// Set when a status request is sent or queued. In serial mode the next ACK line clears it
        /// and publishes the collected input formats through UPDATEINFO, rather than treating the
        /// ACK as the answer to a set command.
        /// </summary>
        ushort ISTATUSREQUEST = 0;
        /// <summary>
        /// 1 while no reply is awaited. SENDSTORECOMMAND clears it when it sends. An ACK or NACK
        /// line, a complete HTTP body, the reply timeout or the post-reset wait sets it again.
        /// While it is 0, every new command goes into SQUEUE.
        /// </summary>
        ushort IREADY = 0;
        /// <summary>
        /// Gate for POLLING. It is set at start-up, by the poll delay and by the reply timeout, and
        /// cleared when a poll begins. A poll pulse therefore does nothing while a poll cycle and
        /// the commands queued behind it are still running.
        /// </summary>
        ushort READYTOPOLL = 0;
        /// <summary>
        /// Read position of the ring in SQUEUE, kept within 1..20. Moving past 20 wraps it to 1.
        /// </summary>
        ushort INEXTSEND = 0;
        /// <summary>
        /// Write position of the ring, kept within 1..20 with the same wrap. The queue is empty
        /// exactly when this equals INEXTSEND, so setting it to INEXTSEND throws away every pending
        /// command. The reply timeout and a 401 credential error do this.
        /// </summary>
        ushort INEXTSTORE = 0;
        ushort JSONREADY = 0;
        /// <summary>
        /// Audio input names taken from serial status lines, in slots 1..3. They are cleared at
        /// each poll and before each status refresh.
        /// </summary>
        CrestronString[] SAUDIO_NAME;
        /// <summary>
        /// Video formats per input taken from serial status. The parser fills slots 1 to 3 from the
        /// usb1, usb2 and hdmi lines, and UPDATEINFO copies slots 1..4 to INPUT1_RES..INPUT4_RES.
        /// </summary>
        CrestronString[] SSOURCE_RES;
        CrestronString LASTCOMMAND;
        /// <summary>
        /// One line taken from RX$, up to and including its line feed, and handed to
        /// STATUSPARSERRS232.
        /// </summary>
        CrestronString SLINES;
        /// <summary>
        /// Scratch strings. In IP mode, slot 1 holds user:pass before Base64 encoding. In serial
        /// mode, GETVIDEOFORMATS replies are appended to the slot picked by the number in the
        /// command text.
        /// </summary>
        CrestronString[] STEMP;
        /// <summary>
        /// Full request URL for the web path: the base URL, then the command path and query, then
        /// CR LF.
        /// </summary>
        CrestronString STEMPSEND;
        /// <summary>
        /// Command text formatted by the input handlers before it is passed to SENDSTORECOMMAND.
        /// </summary>
        CrestronString STEMPCOMMAND;
        /// <summary>
        /// The command most recently sent. Both parsers decide how to treat a reply by searching
        /// this text, so it has to be set before any reply to that command can arrive.
        /// </summary>
        CrestronString MCOMMAND;
        /// <summary>
        /// Pending commands. Slot 0 is never used, and slots 1..20 form the ring addressed by
        /// INEXTSEND and INEXTSTORE. A slot is emptied once its command has been sent.
        /// </summary>
        CrestronString[] SQUEUE;
        CrestronString _URL;
        /// <summary>
        /// Authorization header for the next web request: Basic credentials for the two token
        /// commands, and the Bearer token for everything else.
        /// </summary>
        CrestronString _HEADERS;
        CrestronString _CONTENT;
        /// <summary>
        /// Collects HTTP body chunks until their combined length reaches the content length the
        /// client reported.
        /// </summary>
        CrestronString RESPONSE_CONTENT;
        /// <summary>
        /// The word Basic followed by the Base64 of user:pass, built once in FunctionMain.
        /// </summary>
        CrestronString BASICAUTH;
        /// <summary>
        /// Bearer token read from a getAccessToken reply. It is cleared on a 401 without Error in
        /// the body, so that a new one is requested. Queued web commands skip the Bearer header
        /// while the token is empty, and then keep whatever _HEADERS held before.
        /// </summary>
        CrestronString APITOKEN;
        /// <summary>
        /// JSON key names, filled on every CAM230JSONPARSE call. The slot number of each key
        /// decides where its value lands in GENERALINFO.
        /// </summary>
        CrestronString[] INFOTOKEN;
        /// <summary>
        /// Network key names. They are searched only when the body mentions networkEth0, and their
        /// results go to the same slot numbers in NETWORKINFO.
        /// </summary>
        CrestronString[] ETHERNETTOKEN;
        /// <summary>
        /// Keys of one audioInputs object. UPDATEAUDIOINFO adds fixed offsets that assume exactly
        /// these names.
        /// </summary>
        CrestronString[] AUDIOTOKEN;
        /// <summary>
        /// Keys of one videoInputs object, read by UPDATEVIDEOINFO with fixed offsets tied to these
        /// names.
        /// </summary>
        CrestronString[] VIDEOTOKEN;
        /// <summary>
        /// Parsed fields of the first to fourth videoInputs objects. Slot n matches VIDEOTOKEN slot
        /// n: 1 is name, 2 is port, 6 is isSelected and 7 is selectedFormat.
        /// </summary>
        CrestronString[] VIDEO1INFO;
        CrestronString[] VIDEO2INFO;
        CrestronString[] VIDEO3INFO;
        CrestronString[] VIDEO4INFO;
        /// <summary>
        /// Parsed fields of the first three audioInputs objects. Slot 3 is isSelected and is tested
        /// against the text true.
        /// </summary>
        CrestronString[] AUDIO1INFO;
        CrestronString[] AUDIO2INFO;
        CrestronString[] AUDIO3INFO;
        /// <summary>
        /// Top-level status values in INFOTOKEN order. STATUSPARSERHTTP copies slots 1..7 to the
        /// feedback outputs by number.
        /// </summary>
        CrestronString[] GENERALINFO;
        /// <summary>
        /// Network values in ETHERNETTOKEN order. Slot 2 feeds DEVICE_MAC and slot 3 feeds
        /// DEVICE_IP.
        /// </summary>
        CrestronString[] NETWORKINFO;
        /// <summary>
        /// Delegates for the three named waits. They are bound to their handler methods in
        /// LogosSplusInitialize and passed to CreateWait.
        /// </summary>
        WaitFunction POLLDELAY_Callback;
        WaitFunction WTIMEOUT_Callback;
        WaitFunction __SPLS_TMPVAR__WAITLABEL_1___Callback;
        SplusNVRAM _SplusNVRAM;
        
    /// <summary>
    /// Maps a port name to the input number used by the feedback outputs: USB1 gives 1, USB2 gives
    /// 2, HDMI gives 3 and TESTPATTERN gives 4. The comparison is exact and case-sensitive. Any
    /// other text, including an empty string, gives 0, and 0 matches none of the INPUTn_RES cases
    /// in STATUSPARSERHTTP.
    /// </summary>
    private ushort STRINGCOMPARE (  SplusExecutionContext __context__, CrestronString DATA )
    {
        
        
        __context__.SourceCodeLine = 174;
        if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( DATA == "USB1" ) )) ) 
            {
            __context__.SourceCodeLine = 175;
            return (ushort)( 1) ;
            }
        
        __context__.SourceCodeLine = 176;
        if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( DATA == "USB2" ) )) ) 
            {
            __context__.SourceCodeLine = 177;
            return (ushort)( 2) ;
            }
        
        __context__.SourceCodeLine = 178;
        if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( DATA == "HDMI" ) )) ) 
            {
            __context__.SourceCodeLine = 179;
            return (ushort)( 3) ;
            }
        
        __context__.SourceCodeLine = 180;
        if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( DATA == "TESTPATTERN" ) )) ) 
            {
            __context__.SourceCodeLine = 181;
            return (ushort)( 4) ;
            }
        
        return 0;
        
    }
    
/// <summary>
/// Publishes the formats that serial status lines placed in SSOURCE_RES slots 1..4 to the four
/// resolution outputs. It is called only from the ACK branch of STATUSPARSERRS232 while
/// ISTATUSREQUEST is set, so the outputs change once per status reply instead of line by line.
/// </summary>
private void UPDATEINFO (  SplusExecutionContext __context__ )
    { 
    __context__.SourceCodeLine = 186;
    INPUT1_RES  .UpdateValue ( SSOURCE_RES [ 1 ]  ) ; 
    __context__.SourceCodeLine = 187;
    INPUT2_RES  .UpdateValue ( SSOURCE_RES [ 2 ]  ) ; 
    __context__.SourceCodeLine = 188;
    INPUT3_RES  .UpdateValue ( SSOURCE_RES [ 3 ]  ) ; 
    __context__.SourceCodeLine = 189;
    INPUT4_RES  .UpdateValue ( SSOURCE_RES [ 4 ]  ) ; 
    
    
    }
    
/// <summary>
/// Starts a 2 s delay (200 hundredths) before the next poll is allowed. It is called when a serial
/// or web reply leaves the queue empty.
/// </summary>
private void FPOLLTIMEOUT (  SplusExecutionContext __context__ )
    { 
    __context__.SourceCodeLine = 193;
    // The delay is given in hundredths of a second. SENDSTORECOMMAND cancels this wait, so any
    // command sent or queued before it fires keeps polling closed until the queue drains again and
    // a new delay runs out.
    CreateWait ( "POLLDELAY" , 200 , POLLDELAY_Callback ) ; 
    }
    /// <summary>
    /// Fires only after 2 quiet seconds with an empty queue. It reopens the poll gate but sends
    /// nothing, so the next status request waits for a POLL pulse.
    /// </summary>
    public void POLLDELAY_CallbackFn( object stateInfo )
    {
        try { Wait __LocalWait__ = (Wait)stateInfo;
         SplusExecutionContext __context__ = SplusThreadStartCode(__LocalWait__);
        __LocalWait__.RemoveFromList();
        {
            __context__.SourceCodeLine = 195;
            READYTOPOLL = (ushort) ( 1 ) ; 
            }
        
        
        }
        catch(Exception e) { ObjectCatchHandler(e); }
        finally { ObjectFinallyHandler(); }
        }
        
    /// <summary>
    /// Arms the reply timeout. FTIME is in hundredths of a second, and both callers pass 200, which
    /// is 2 s. The serial parser on ACK or NACK and the HTTPS response handler cancel it by the
    /// name WTIMEOUT.
    /// </summary>
    private void FTIMEOUT (  SplusExecutionContext __context__, ushort FTIME )
    { 
    __context__.SourceCodeLine = 201;
    CreateWait ( "WTIMEOUT" , FTIME , WTIMEOUT_Callback ) ; 
    }
    /// <summary>
    /// Runs when no reply cancelled the timeout within 2 s. It marks the link down and frees both
    /// the sender and the poll gate at once, without the 2 s poll delay. It also empties the ring,
    /// so commands raised while the device was silent are dropped rather than sent later.
    /// </summary>
    public void WTIMEOUT_CallbackFn( object stateInfo )
    {
        
        try { Wait __LocalWait__ = (Wait)stateInfo;
         SplusExecutionContext __context__ = SplusThreadStartCode(__LocalWait__);
        __LocalWait__.RemoveFromList();
        
            __context__.SourceCodeLine = 203;
            IPCONECTED_FB  .Value = (ushort) ( 0 ) ; 
            __context__.SourceCodeLine = 204;
            IREADY = (ushort) ( 1 ) ; 
            __context__.SourceCodeLine = 205;
            READYTOPOLL = (ushort) ( 1 ) ; 
            __context__.SourceCodeLine = 207;
            if ( Functions.TestForTrue  ( ( DEBUG  .Value)  ) ) 
                {
                __context__.SourceCodeLine = 207;
                Trace( "Error No Reply from device\x0D\x0A") ; 
                }
            
            __context__.SourceCodeLine = 208;
            // Making the write position equal the read position is how the ring is emptied. The
            // slots keep their text until a later store overwrites them.
            INEXTSTORE = (ushort) ( INEXTSEND ) ; 
            
        
        
        }
        catch(Exception e) { ObjectCatchHandler(e); }
        finally { ObjectFinallyHandler(); }
        }
        
    /// <summary>
    /// Single entry point for every outgoing command, with three cases chosen by IREADY and the
    /// ring state. If the sender is free and the ring is empty, CMD is sent now. If the sender is
    /// free and commands are waiting, the oldest queued command is sent rather than CMD, so queue
    /// order comes first. If the sender is busy, CMD is appended to the ring. The parsers call this
    /// with SQUEUE[INEXTSEND] when the ring holds commands, which makes the second case send the
    /// command they passed.
    /// </summary>
    private void SENDSTORECOMMAND (  SplusExecutionContext __context__, CrestronString CMD )
    { 
    __context__.SourceCodeLine = 214;
    // Any send or store cancels a pending poll delay, so READYTOPOLL reopens only after 2 s with
    // an empty, quiet ring.
    CancelWait ( "POLLDELAY" ) ; 
    __context__.SourceCodeLine = 216;
    // Fast path: no reply is awaited and nothing is queued, so CMD goes straight out.
    if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( Functions.TestForTrue( Functions.BoolToInt( IREADY == 1 ) ) && Functions.TestForTrue( Functions.BoolToInt(INEXTSTORE == INEXTSEND) ) ) ) ) ) 
        { 
        __context__.SourceCodeLine = 218;
        // Cleared before anything is sent, so a reply handler or a second call running meanwhile
        // sees the sender as busy and queues its command.
        IREADY = (ushort) ( 0 ) ; 
        __context__.SourceCodeLine = 219;
        // Stored before sending so that the parser can match whatever reply comes back against
        // this command.
        MCOMMAND  .UpdateValue ( CMD  ) ; 
        __context__.SourceCodeLine = 220;
        if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( (DEBUG  .Value == 1) ) )) ) 
            { 
            __context__.SourceCodeLine = 221;
            Trace( "Command sent : {0}\x0D\x0A", CMD ) ; 
            }
        
        __context__.SourceCodeLine = 223;
        // Arming before sending means even a very fast reply finds a wait to cancel. If the
        // timeout were armed after the send, such a reply would leave a live timeout that later
        // marks the link down and empties the ring.
        FTIMEOUT (  __context__ , (ushort)( 200 )) ; 
        __context__.SourceCodeLine = 224;
        // Only the exact text Serial selects the serial port. Any other COMMMODE value takes the
        // web path.
        if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( COMMMODE  == "Serial") )) ) 
            { 
            __context__.SourceCodeLine = 226;
            // Serial commands already end in CR LF, which the callers add.
            TX__DOLLAR__  .UpdateValue ( CMD  ) ; 
            } 
        
        else 
            { 
            __context__.SourceCodeLine = 230;
            // Web commands are bare path and query text, so the base URL is put in front and CR LF
            // is appended. For example, setVideoInput?input=2 becomes _URL followed by
            // setVideoInput?input=2 and CR LF.
            STEMPSEND  .UpdateValue ( _URL + CMD + "\x0D\x0A"  ) ; 
            __context__.SourceCodeLine = 231;
            // getAccessToken is a GET authorized with the Basic credentials. Its reply is where
            // APITOKEN comes from.
            if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( CMD == "getAccessToken") )) ) 
                { 
                __context__.SourceCodeLine = 233;
                _HEADERS  .UpdateValue ( "Authorization: " + BASICAUTH  ) ; 
                __context__.SourceCodeLine = 234;
                OBJ . SendGet ( STEMPSEND .ToString() ,  _HEADERS .ToString())  ; 
                } 
            
            else 
                {
                __context__.SourceCodeLine = 236;
                // generateAccessToken is a POST with an empty body, also authorized with the Basic
                // credentials.
                if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( CMD == "generateAccessToken") )) ) 
                    { 
                    __context__.SourceCodeLine = 238;
                    _HEADERS  .UpdateValue ( "Authorization: " + BASICAUTH  ) ; 
                    __context__.SourceCodeLine = 239;
                    OBJ . SendPost ( STEMPSEND .ToString() , _HEADERS .ToString() ,  "" )  ; 
                    } 
                
                else 
                    { 
                    __context__.SourceCodeLine = 243;
                    // All other commands on the fast path use the stored token as a Bearer token,
                    // and the header is built even when APITOKEN is empty.
                    _HEADERS  .UpdateValue ( "Authorization: Bearer " + APITOKEN  ) ; 
                    __context__.SourceCodeLine = 244;
                    OBJ . SendGet ( STEMPSEND .ToString() ,  _HEADERS .ToString())  ; 
                    } 
                
                }
            
            }
        
        } 
    
    else 
        {
        __context__.SourceCodeLine = 250;
        // The sender is free but commands are waiting. The head of the ring goes out, so commands
        // leave in the order they were queued.
        if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( Functions.TestForTrue( Functions.BoolToInt( IREADY == 1 ) ) && Functions.TestForTrue( Functions.BoolToInt(Functions.TestForTrue(Functions.BoolToInt(INEXTSTORE == INEXTSEND)) == 0) ) ) ) ) ) 
            { 
            __context__.SourceCodeLine = 252;
            // Cleared first for the same reason as on the fast path: anything arriving during the
            // send is queued behind.
            IREADY = (ushort) ( 0 ) ; 
            __context__.SourceCodeLine = 253;
            // MCOMMAND is set from the head slot before that slot is cleared further down, so the
            // parsers can still see which command is pending.
            MCOMMAND  .UpdateValue ( SQUEUE [ INEXTSEND ]  ) ; 
            __context__.SourceCodeLine = 255;
            if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( (DEBUG  .Value == 1) ) )) ) 
                { 
                __context__.SourceCodeLine = 256;
                Trace( "Command {0} From memory {1:d}\x0D\x0A", SQUEUE[ INEXTSEND ] , (short)INEXTSEND ) ; 
                }
            
            __context__.SourceCodeLine = 257;
            // Same 2 s reply timeout as the fast path, armed before the send for the same reason.
            FTIMEOUT (  __context__ , (ushort)( 200 )) ; 
            __context__.SourceCodeLine = 258;
            if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( COMMMODE  == "Serial") )) ) 
                { 
                __context__.SourceCodeLine = 260;
                TX__DOLLAR__  .UpdateValue ( SQUEUE [ INEXTSEND ]  ) ; 
                __context__.SourceCodeLine = 262;
                // After the send, the slot is emptied and the read position moves on. For example,
                // INEXTSEND 20 becomes 21 and the test below turns it into 1.
                SQUEUE [ INEXTSEND ]  .UpdateValue ( ""  ) ; 
                __context__.SourceCodeLine = 263;
                INEXTSEND = (ushort) ( (INEXTSEND + 1) ) ; 
                __context__.SourceCodeLine = 264;
                if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( (INEXTSEND > 20) ) )) ) 
                    {
                    __context__.SourceCodeLine = 265;
                    INEXTSEND = (ushort) ( 1 ) ; 
                    }
                
                } 
            
            else 
                { 
                __context__.SourceCodeLine = 270;
                // Token commands are authorized with the Basic credentials. Other queued commands
                // get a Bearer header only while a token is held.
                if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( Functions.TestForTrue( Functions.BoolToInt( SQUEUE[ INEXTSEND ]  == "getAccessToken" ) ) || Functions.TestForTrue( Functions.BoolToInt(SQUEUE [ INEXTSEND ]  == "generateAccessToken") ) ) ) )) 
                    { 
                    __context__.SourceCodeLine = 272;
                    _HEADERS  .UpdateValue ( "Authorization: " + BASICAUTH  ) ; 
                    } 
                
                else 
                    { 
                    __context__.SourceCodeLine = 274;
                    if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( APITOKEN != "") )) ) 
                        { 
                        __context__.SourceCodeLine = 276;
                        _HEADERS  .UpdateValue ( "Authorization: Bearer " + APITOKEN  ) ; 
                        } 
                    
                    }
                
                __context__.SourceCodeLine = 279;
                // The URL is built before the slot is cleared just below, because after that
                // SQUEUE[INEXTSEND] no longer holds the command.
                STEMPSEND  .UpdateValue ( _URL + SQUEUE [ INEXTSEND ] + "\x0D\x0A"  ) ; 
                __context__.SourceCodeLine = 280;
                SQUEUE [ INEXTSEND ]  .UpdateValue ( ""  ) ; 
                __context__.SourceCodeLine = 281;
                // Same wrap as on the serial branch: after slot 20, reading continues at slot 1.
                INEXTSEND = (ushort) ( (INEXTSEND + 1) ) ; 
                __context__.SourceCodeLine = 282;
                if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( (INEXTSEND > 20) ) )) ) 
                    {
                    __context__.SourceCodeLine = 283;
                    INEXTSEND = (ushort) ( 1 ) ; 
                    }
                
                __context__.SourceCodeLine = 284;
                // As on the fast path, generateAccessToken is sent as a POST with an empty body and
                // every other queued web command as a GET. MCOMMAND still holds the cleared slot.
                if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( MCOMMAND == "generateAccessToken") )) ) 
                    { 
                    __context__.SourceCodeLine = 285;
                    OBJ . SendPost ( STEMPSEND .ToString() , _HEADERS .ToString() ,  "" )  ; 
                    } 
                
                else 
                    { 
                    __context__.SourceCodeLine = 287;
                    OBJ . SendGet ( STEMPSEND .ToString() ,  _HEADERS .ToString())  ; 
                    } 
                
                } 
            
            } 
        
        else 
            { 
            __context__.SourceCodeLine = 290;
            // The sender is busy, so CMD is written at the write position and that position moves
            // on. For example, with INEXTSEND 3 and INEXTSTORE 5, CMD lands in slot 5 and
            // INEXTSTORE becomes 6, which leaves slots 3, 4 and 5 pending.
            SQUEUE [ INEXTSTORE ]  .UpdateValue ( CMD  ) ; 
            __context__.SourceCodeLine = 291;
            if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( (DEBUG  .Value == 1) ) )) ) 
                { 
                __context__.SourceCodeLine = 292;
                Trace( "Command {0} put in memory {1:d}\x0D\x0A", CMD , (short)INEXTSTORE ) ; 
                }
            
            __context__.SourceCodeLine = 294;
            // The write position wraps like the read position: 20 plus 1 gives 21, which the test
            // below resets to 1.
            INEXTSTORE = (ushort) ( (INEXTSTORE + 1) ) ; 
            __context__.SourceCodeLine = 295;
            if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( (INEXTSTORE > 20) ) )) ) 
                { 
                __context__.SourceCodeLine = 297;
                INEXTSTORE = (ushort) ( 1 ) ; 
                }
            
            }
        
        }
    
    }
    
/// <summary>
/// Starts a status cycle if the poll gate is open. Serial mode requests STATUS and then IP, and web
/// mode requests a single status. The first request goes out and the second waits in the ring,
/// because the first send clears IREADY. ISTATUSREQUEST then marks that the coming serial ACK
/// closes a status reply.
/// </summary>
private void POLLING (  SplusExecutionContext __context__ )
    { 
    __context__.SourceCodeLine = 306;
    // Closed right away, so a second poll cannot start until the queue drains and the poll delay
    // or a timeout reopens the gate.
    if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( READYTOPOLL == 1 ) )) ) 
        { 
        __context__.SourceCodeLine = 308;
        READYTOPOLL = (ushort) ( 0 ) ; 
        __context__.SourceCodeLine = 310;
        // Names and formats from the previous poll are wiped, so an input that stops reporting
        // shows empty rather than stale text once UPDATEINFO runs.
        Functions.SetArray( SAUDIO_NAME , "" ) ; 
        __context__.SourceCodeLine = 311;
        Functions.SetArray( SSOURCE_RES , "" ) ; 
        __context__.SourceCodeLine = 313;
        if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( COMMMODE  == "Serial") )) ) 
            { 
            __context__.SourceCodeLine = 315;
            // STATUS is sent at once if the sender is free. IP is then queued, because that first
            // send has cleared IREADY.
            SENDSTORECOMMAND (  __context__ , "STATUS\x0D\x0A") ; 
            __context__.SourceCodeLine = 316;
            SENDSTORECOMMAND (  __context__ , "IP\x0D\x0A") ; 
            __context__.SourceCodeLine = 317;
            ISTATUSREQUEST = (ushort) ( 1 ) ; 
            } 
        
        else 
            { 
            __context__.SourceCodeLine = 321;
            // Web status is one request, and its JSON body carries the network data as well.
            SENDSTORECOMMAND (  __context__ , "status") ; 
            __context__.SourceCodeLine = 322;
            ISTATUSREQUEST = (ushort) ( 1 ) ; 
            }
        
        }
    
    
    }
    
/// <summary>
/// Handles one serial line. ACK and NACK lines end the wait for a reply. Other lines are data,
/// interpreted according to the pending command in MCOMMAND or, for key =&gt; value lines,
/// according to the key text. After each line, if the sender is free, the next queued command goes
/// out or the poll delay starts.
/// </summary>
private void STATUSPARSERRS232 (  SplusExecutionContext __context__, CrestronString S )
    { 
    __context__.SourceCodeLine = 330;
    if ( Functions.TestForTrue  ( ( DEBUG  .Value)  ) ) 
        {
        __context__.SourceCodeLine = 330;
        Trace( "ParsingThis: {0}", S ) ; 
        }
    
    __context__.SourceCodeLine = 332;
    // NACK is tested before ACK because every NACK line also contains ACK. In the other order, a
    // rejected command would be handled as an accepted one.
    if ( Functions.TestForTrue  ( ( Functions.Find( "NACK" , S ))  ) ) 
        { 
        __context__.SourceCodeLine = 334;
        CancelWait ( "WTIMEOUT" ) ; 
        __context__.SourceCodeLine = 335;
        if ( Functions.TestForTrue  ( ( DEBUG  .Value)  ) ) 
            {
            __context__.SourceCodeLine = 335;
            Trace( "NACK, Bad command received") ; 
            }
        
        __context__.SourceCodeLine = 336;
        // A rejected command still frees the sender, so the ring keeps moving.
        IREADY = (ushort) ( 1 ) ; 
        } 
    
    else 
        {
        __context__.SourceCodeLine = 339;
        // Any line containing ACK that is not a NACK counts as acceptance of the pending command.
        if ( Functions.TestForTrue  ( ( Functions.Find( "ACK" , S ))  ) ) 
            { 
            __context__.SourceCodeLine = 341;
            CancelWait ( "WTIMEOUT" ) ; 
            __context__.SourceCodeLine = 343;
            if ( Functions.TestForTrue  ( ( DEBUG  .Value)  ) ) 
                {
                __context__.SourceCodeLine = 343;
                Trace( "Command send ACK received") ; 
                }
            
            __context__.SourceCodeLine = 345;
            // For a status request, UPDATEINFO publishes whatever the data lines before this ACK
            // put into SSOURCE_RES.
            if ( Functions.TestForTrue  ( ( ISTATUSREQUEST)  ) ) 
                { 
                __context__.SourceCodeLine = 347;
                ISTATUSREQUEST = (ushort) ( 0 ) ; 
                __context__.SourceCodeLine = 348;
                UPDATEINFO (  __context__  ) ; 
                } 
            
            else 
                { 
                __context__.SourceCodeLine = 353;
                // After a set command or a factory reset, the settings are read back. RESET also
                // contains SET, so a serial reboot triggers the read-back too. Find is
                // case-sensitive here, so only upper-case serial commands match.
                if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( Functions.TestForTrue( Functions.Find( "SET" , MCOMMAND ) ) || Functions.TestForTrue( Functions.Find("RSTR" , MCOMMAND ) ) ) ) ) ) 
                    { 
                    __context__.SourceCodeLine = 355;
                    Functions.SetArray( SSOURCE_RES , "" ) ; 
                    __context__.SourceCodeLine = 356;
                    Functions.SetArray( SAUDIO_NAME , "" ) ; 
                    __context__.SourceCodeLine = 357;
                    // IREADY is still 0 at this point, so STATUS is queued rather than sent.
                    // IREADY is set just below, and the check at the end of this method then sends
                    // it.
                    SENDSTORECOMMAND (  __context__ , "STATUS\x0D\x0A") ; 
                    __context__.SourceCodeLine = 358;
                    ISTATUSREQUEST = (ushort) ( 1 ) ; 
                    }
                
                }
            
            __context__.SourceCodeLine = 361;
            // Set for every ACK, after any follow-up request has been queued, so the final check
            // can send it.
            IREADY = (ushort) ( 1 ) ; 
            } 
        
        else 
            {
            __context__.SourceCodeLine = 363;
            // Replies to pan, tilt and zoom commands produce only a trace. FindNoCase matches both
            // the upper-case serial and lower-case web spellings.
            if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( Functions.TestForTrue( Functions.BoolToInt( Functions.TestForTrue( Functions.FindNoCase( "zoom" , MCOMMAND ) ) || Functions.TestForTrue( Functions.FindNoCase( "tilt" , MCOMMAND ) ) ) ) || Functions.TestForTrue( Functions.FindNoCase( "pan" , MCOMMAND ) ) ) ) ) ) 
                { 
                __context__.SourceCodeLine = 365;
                if ( Functions.TestForTrue  ( ( DEBUG  .Value)  ) ) 
                    {
                    __context__.SourceCodeLine = 365;
                    Trace( "Got feeback from UVC controls") ; 
                    }
                
                } 
            
            else 
                {
                __context__.SourceCodeLine = 367;
                // While a GETVIDEOFORMATS command is pending, every data line belongs to it and is
                // collected rather than parsed.
                if ( Functions.TestForTrue  ( ( Functions.Find( "GETVIDEOFORMATS" , MCOMMAND ))  ) ) 
                    { 
                    __context__.SourceCodeLine = 369;
                    // Atoi reads the number from the pending command text, and that number picks
                    // the STEMP slot that collects this reply. STEMP has slots 0 to 4.
                    I = (ushort) ( Functions.Atoi( MCOMMAND ) ) ; 
                    __context__.SourceCodeLine = 370;
                    // Lines are appended, so one slot gathers the whole multi-line answer.
                    STEMP [ I ]  .UpdateValue ( STEMP [ I ] + S  ) ; 
                    } 
                
                else 
                    {
                    __context__.SourceCodeLine = 372;
                    // Reply to the IP request, matched on the command text rather than on the
                    // line.
                    if ( Functions.TestForTrue  ( ( Functions.Find( "IP" , MCOMMAND ))  ) ) 
                        { 
                        __context__.SourceCodeLine = 374;
                        // The value starts two characters after =>. END = Length - START is one
                        // less than the number of characters left, so the final character of the
                        // line, the line feed kept by Gather, is dropped. Example: x=>ab plus a
                        // line feed is 6 long, => is at 2, START is 4 and END is 2, which gives
                        // ab.
                        START = (ushort) ( (Functions.Find( "=>" , S ) + 2) ) ; 
                        __context__.SourceCodeLine = 375;
                        END = (ushort) ( (Functions.Length( S ) - START) ) ; 
                        __context__.SourceCodeLine = 376;
                        DEVICE_IP  .UpdateValue ( Functions.Mid ( S ,  (int) ( START ) ,  (int) ( END ) )  ) ; 
                        } 
                    
                    else 
                        {
                        __context__.SourceCodeLine = 378;
                        // Data line of the form key => value. START skips the three characters =,
                        // > and space, and END again drops the final character. The checks below
                        // are separate ifs on the line text, so one line can set more than one
                        // output if it contains more than one key.
                        if ( Functions.TestForTrue  ( ( Functions.Find( "=> " , S ))  ) ) 
                            { 
                            __context__.SourceCodeLine = 380;
                            // Same arithmetic as the IP case with a three-character separator.
                            // Example: k => v plus a line feed is 7 long, the separator is at 3,
                            // START is 6 and END is 1, which gives v.
                            START = (ushort) ( (Functions.Find( "=> " , S ) + 3) ) ; 
                            __context__.SourceCodeLine = 381;
                            END = (ushort) ( (Functions.Length( S ) - START) ) ; 
                            __context__.SourceCodeLine = 383;
                            if ( Functions.TestForTrue  ( ( Functions.Find( "mwareVersion" , S ))  ) ) 
                                {
                                __context__.SourceCodeLine = 384;
                                // Matches any line whose text contains mwareVersion and forwards
                                // its value unchanged.
                                FIRMV  .UpdateValue ( Functions.Mid ( S ,  (int) ( START ) ,  (int) ( END ) )  ) ; 
                                }
                            
                            __context__.SourceCodeLine = 385;
                            if ( Functions.TestForTrue  ( ( Functions.Find( "boardRevision" , S ))  ) ) 
                                {
                                __context__.SourceCodeLine = 386;
                                BOARDV  .UpdateValue ( Functions.Mid ( S ,  (int) ( START ) ,  (int) ( END ) )  ) ; 
                                }
                            
                            __context__.SourceCodeLine = 387;
                            if ( Functions.TestForTrue  ( ( Functions.Find( "temperature" , S ))  ) ) 
                                {
                                __context__.SourceCodeLine = 388;
                                TEMP_C  .UpdateValue ( Functions.Mid ( S ,  (int) ( START ) ,  (int) ( END ) )  ) ; 
                                }
                            
                            __context__.SourceCodeLine = 389;
                            // hdmi_output and usb_output are matched as substrings, so they must
                            // not occur inside any other key for these outputs to stay separate.
                            if ( Functions.TestForTrue  ( ( Functions.Find( "hdmi_output" , S ))  ) ) 
                                { 
                                __context__.SourceCodeLine = 391;
                                HDMI_OUT_RESOLUTION_FB  .UpdateValue ( Functions.Mid ( S ,  (int) ( START ) ,  (int) ( END ) )  ) ; 
                                } 
                            
                            __context__.SourceCodeLine = 393;
                            if ( Functions.TestForTrue  ( ( Functions.Find( "usb_output" , S ))  ) ) 
                                { 
                                __context__.SourceCodeLine = 395;
                                USB_RESOLUTION_FB  .UpdateValue ( Functions.Mid ( S ,  (int) ( START ) ,  (int) ( END ) )  ) ; 
                                } 
                            
                            __context__.SourceCodeLine = 397;
                            if ( Functions.TestForTrue  ( ( Functions.Find( "video_input_switch_mode" , S ))  ) ) 
                                { 
                                __context__.SourceCodeLine = 399;
                                VIDEO_SWITCHING_MODE_FB  .UpdateValue ( Functions.Mid ( S ,  (int) ( START ) ,  (int) ( END ) )  ) ; 
                                } 
                            
                            __context__.SourceCodeLine = 401;
                            if ( Functions.TestForTrue  ( ( Functions.Find( "audio_input_switch_mode" , S ))  ) ) 
                                { 
                                __context__.SourceCodeLine = 403;
                                AUDIO_SWITCHING_MODE_FB  .UpdateValue ( Functions.Mid ( S ,  (int) ( START ) ,  (int) ( END ) )  ) ; 
                                } 
                            
                            __context__.SourceCodeLine = 405;
                            if ( Functions.TestForTrue  ( ( Functions.Find( "video_input_port" , S ))  ) ) 
                                { 
                                __context__.SourceCodeLine = 407;
                                // The port name becomes 1 to 4 through STRINGCOMPARE, and an
                                // unknown name sets the feedback to 0.
                                VIDEO_INPUT_SOURCE_FB  .Value = (ushort) ( STRINGCOMPARE( __context__ , Functions.Mid( S , (int)( START ) , (int)( END ) )) ) ; 
                                } 
                            
                            __context__.SourceCodeLine = 409;
                            // The trailing space stops this from matching the audio_input_index=n
                            // lines below.
                            if ( Functions.TestForTrue  ( ( Functions.Find( "audio_input_index " , S ))  ) ) 
                                { 
                                __context__.SourceCodeLine = 411;
                                // Stored as the device reports it. The first input therefore gives
                                // 0, matching the web path's 0, 1, 2 mapping.
                                AUDIO_INPUT_SOURCE_FB  .Value = (ushort) ( Functions.Atoi( Functions.Mid( S , (int)( START ) , (int)( END ) )) ) ; 
                                } 
                            
                            __context__.SourceCodeLine = 413;
                            if ( Functions.TestForTrue  ( ( Functions.Find( "audio_input_name " , S ))  ) ) 
                                { 
                                __context__.SourceCodeLine = 415;
                                // A name line applies to slot 1 only while the current audio input
                                // is 0, so the result depends on the index line arriving earlier
                                // in the same reply.
                                if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( AUDIO_INPUT_SOURCE_FB  .Value == 0 ) )) ) 
                                    {
                                    __context__.SourceCodeLine = 416;
                                    SAUDIO_NAME [ 1 ]  .UpdateValue ( Functions.Mid ( S ,  (int) ( START ) ,  (int) ( END ) )  ) ; 
                                    }
                                
                                } 
                            
                            __context__.SourceCodeLine = 418;
                            // The index=0 to index=2 lines fill SAUDIO_NAME slots 1 to 3, one
                            // higher than the index because the array starts at 1.
                            if ( Functions.TestForTrue  ( ( Functions.Find( "audio_input_index=0" , S ))  ) ) 
                                { 
                                __context__.SourceCodeLine = 420;
                                SAUDIO_NAME [ 1 ]  .UpdateValue ( Functions.Mid ( S ,  (int) ( START ) ,  (int) ( END ) )  ) ; 
                                } 
                            
                            __context__.SourceCodeLine = 422;
                            if ( Functions.TestForTrue  ( ( Functions.Find( "audio_input_index=1" , S ))  ) ) 
                                { 
                                __context__.SourceCodeLine = 424;
                                SAUDIO_NAME [ 2 ]  .UpdateValue ( Functions.Mid ( S ,  (int) ( START ) ,  (int) ( END ) )  ) ; 
                                } 
                            
                            __context__.SourceCodeLine = 426;
                            if ( Functions.TestForTrue  ( ( Functions.Find( "audio_input_index=2" , S ))  ) ) 
                                { 
                                __context__.SourceCodeLine = 428;
                                SAUDIO_NAME [ 3 ]  .UpdateValue ( Functions.Mid ( S ,  (int) ( START ) ,  (int) ( END ) )  ) ; 
                                } 
                            
                            __context__.SourceCodeLine = 430;
                            // usb1, usb2 and hdmi formats go to SSOURCE_RES slots 1, 2 and 3,
                            // matching the port numbers STRINGCOMPARE gives USB1, USB2 and HDMI.
                            if ( Functions.TestForTrue  ( ( Functions.Find( "usb1_video_input_format" , S ))  ) ) 
                                { 
                                __context__.SourceCodeLine = 432;
                                SSOURCE_RES [ 1 ]  .UpdateValue ( Functions.Mid ( S ,  (int) ( START ) ,  (int) ( END ) )  ) ; 
                                } 
                            
                            __context__.SourceCodeLine = 434;
                            if ( Functions.TestForTrue  ( ( Functions.Find( "usb2_video_input_format" , S ))  ) ) 
                                { 
                                __context__.SourceCodeLine = 436;
                                SSOURCE_RES [ 2 ]  .UpdateValue ( Functions.Mid ( S ,  (int) ( START ) ,  (int) ( END ) )  ) ; 
                                } 
                            
                            __context__.SourceCodeLine = 438;
                            if ( Functions.TestForTrue  ( ( Functions.Find( "hdmi_video_input_format" , S ))  ) ) 
                                { 
                                __context__.SourceCodeLine = 440;
                                SSOURCE_RES [ 3 ]  .UpdateValue ( Functions.Mid ( S ,  (int) ( START ) ,  (int) ( END ) )  ) ; 
                                } 
                            
                            }
                        
                        }
                    
                    }
                
                }
            
            }
        
        }
    
    __context__.SourceCodeLine = 445;
    // Lines that do not end a command leave IREADY as it was, so normally only ACK and NACK lines
    // get past this test. Then the next queued command is sent, or with an empty ring the 2 s poll
    // delay starts.
    if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( IREADY == 1 ) )) ) 
        { 
        __context__.SourceCodeLine = 447;
        // The queue head is passed as CMD, which is exactly what SENDSTORECOMMAND's
        // waiting-commands case sends.
        if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( INEXTSTORE != INEXTSEND ) )) ) 
            { 
            __context__.SourceCodeLine = 449;
            SENDSTORECOMMAND (  __context__ , SQUEUE [ INEXTSEND ] ) ; 
            } 
        
        else 
            { 
            __context__.SourceCodeLine = 453;
            FPOLLTIMEOUT (  __context__  ) ; 
            }
        
        }
    
    
    }
    
/// <summary>
/// Reads name, index and isSelected from one audioInputs object and stores them in AUDIO1INFO,
/// AUDIO2INFO or AUDIO3INFO according to its 1-based position AUDIOINPUT. An object at position 4
/// or later is parsed and then discarded. Each value starts at a fixed offset past its key: the key
/// length plus 2, for the closing quote and the colon.
/// </summary>
private void UPDATEAUDIOINFO (  SplusExecutionContext __context__, ushort AUDIOINPUT , CrestronString AUDIOSTRING )
    { 
    ushort START = 0;
    
    ushort I = 0;
    
    short TEMP = 0;
    
    CrestronString DATA;
    DATA  = new CrestronString( CrestronStringEncoding.eEncodingASCII, 255, this );
    
    CrestronString TEMPSTRING;
    TEMPSTRING  = new CrestronString( CrestronStringEncoding.eEncodingASCII, 100, this );
    
    CrestronString[] SAUDIO;
    SAUDIO  = new CrestronString[ 4 ];
    for( uint i = 0; i < 4; i++ )
        SAUDIO [i] = new CrestronString( CrestronStringEncoding.eEncodingASCII, 50, this );
    
    
    __context__.SourceCodeLine = 466;
    // Keys are found by plain substring search in the object text, and the first occurrence is
    // used.
    if ( Functions.TestForTrue  ( ( Functions.Find( AUDIOTOKEN[ 1 ] , AUDIOSTRING ))  ) ) 
        { 
        __context__.SourceCodeLine = 468;
        // name is 4 characters long, so adding 6 lands just after the closing quote and colon.
        // Example: in {"name":"Mic",... the key is at 3 and the value starts at 9.
        START = (ushort) ( (Functions.Find( AUDIOTOKEN[ 1 ] , AUDIOSTRING ) + 6) ) ; 
        __context__.SourceCodeLine = 469;
        // TEMP is the value length up to the next comma. Find returns 0 when no comma follows,
        // which makes TEMP negative and selects the closing brace instead, as for the last field
        // of the object. Example: from 9, the comma at 14 gives 5, the length of "Mic" with its
        // quotes.
        TEMP = (short) ( (Functions.Find( "," , AUDIOSTRING , START ) - START) ) ; 
        __context__.SourceCodeLine = 470;
        if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( TEMP < 0 ) )) ) 
            {
            __context__.SourceCodeLine = 471;
            TEMP = (short) ( (Functions.Find( "}" , AUDIOSTRING , START ) - START) ) ; 
            }
        
        __context__.SourceCodeLine = 473;
        // TEMP is a signed length, so a value at the end of the object still yields a positive
        // count once the brace has been chosen.
        TEMPSTRING  .UpdateValue ( Functions.Mid ( AUDIOSTRING ,  (int) ( START ) ,  (int) ( TEMP ) )  ) ; 
        __context__.SourceCodeLine = 474;
        // A quoted value loses its first and last characters. Example: "Mic" is 5 long, and Mid(2,
        // 3) gives Mic. Unquoted values such as numbers and true are kept as they are.
        if ( Functions.TestForTrue  ( ( Functions.Find( "\"" , TEMPSTRING ))  ) ) 
            { 
            __context__.SourceCodeLine = 476;
            TEMPSTRING  .UpdateValue ( Functions.Mid ( TEMPSTRING ,  (int) ( 2 ) ,  (int) ( (Functions.Length( TEMPSTRING ) - 2) ) )  ) ; 
            }
        
        __context__.SourceCodeLine = 478;
        SAUDIO [ 1 ]  .UpdateValue ( TEMPSTRING  ) ; 
        } 
    
    __context__.SourceCodeLine = 481;
    if ( Functions.TestForTrue  ( ( Functions.Find( AUDIOTOKEN[ 2 ] , AUDIOSTRING ))  ) ) 
        { 
        __context__.SourceCodeLine = 483;
        // index is 5 characters long, hence the offset 7.
        START = (ushort) ( (Functions.Find( AUDIOTOKEN[ 2 ] , AUDIOSTRING ) + 7) ) ; 
        __context__.SourceCodeLine = 484;
        TEMP = (short) ( (Functions.Find( "," , AUDIOSTRING , START ) - START) ) ; 
        __context__.SourceCodeLine = 485;
        if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( TEMP < 0 ) )) ) 
            {
            __context__.SourceCodeLine = 486;
            TEMP = (short) ( (Functions.Find( "}" , AUDIOSTRING , START ) - START) ) ; 
            }
        
        __context__.SourceCodeLine = 488;
        TEMPSTRING  .UpdateValue ( Functions.Mid ( AUDIOSTRING ,  (int) ( START ) ,  (int) ( TEMP ) )  ) ; 
        __context__.SourceCodeLine = 489;
        if ( Functions.TestForTrue  ( ( Functions.Find( "\"" , TEMPSTRING ))  ) ) 
            { 
            __context__.SourceCodeLine = 491;
            TEMPSTRING  .UpdateValue ( Functions.Mid ( TEMPSTRING ,  (int) ( 2 ) ,  (int) ( (Functions.Length( TEMPSTRING ) - 2) ) )  ) ; 
            }
        
        __context__.SourceCodeLine = 493;
        SAUDIO [ 2 ]  .UpdateValue ( TEMPSTRING  ) ; 
        } 
    
    __context__.SourceCodeLine = 496;
    if ( Functions.TestForTrue  ( ( Functions.Find( AUDIOTOKEN[ 3 ] , AUDIOSTRING ))  ) ) 
        { 
        __context__.SourceCodeLine = 498;
        // isSelected is 10 characters long, hence the offset 12.
        START = (ushort) ( (Functions.Find( AUDIOTOKEN[ 3 ] , AUDIOSTRING ) + 12) ) ; 
        __context__.SourceCodeLine = 499;
        TEMP = (short) ( (Functions.Find( "," , AUDIOSTRING , START ) - START) ) ; 
        __context__.SourceCodeLine = 501;
        if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( TEMP < 0 ) )) ) 
            {
            __context__.SourceCodeLine = 502;
            TEMP = (short) ( (Functions.Find( "}" , AUDIOSTRING , START ) - START) ) ; 
            }
        
        __context__.SourceCodeLine = 504;
        TEMPSTRING  .UpdateValue ( Functions.Mid ( AUDIOSTRING ,  (int) ( START ) ,  (int) ( TEMP ) )  ) ; 
        __context__.SourceCodeLine = 505;
        if ( Functions.TestForTrue  ( ( Functions.Find( "\"" , TEMPSTRING ))  ) ) 
            { 
            __context__.SourceCodeLine = 507;
            TEMPSTRING  .UpdateValue ( Functions.Mid ( TEMPSTRING ,  (int) ( 2 ) ,  (int) ( (Functions.Length( TEMPSTRING ) - 2) ) )  ) ; 
            }
        
        __context__.SourceCodeLine = 509;
        SAUDIO [ 3 ]  .UpdateValue ( TEMPSTRING  ) ; 
        } 
    
    __context__.SourceCodeLine = 512;
    ushort __FN_FORSTART_VAL__1 = (ushort) ( 1 ) ;
    ushort __FN_FOREND_VAL__1 = (ushort) ( 3 ) ;
    int __FN_FORSTEP_VAL__1 = (int)1; 
    // Copies slots 1..3. The three ifs choose the target array, so AUDIOINPUT 0 or 4 and above
    // writes nothing.
    for ( I  = __FN_FORSTART_VAL__1; (__FN_FORSTEP_VAL__1 > 0)  ? ( (I  >= __FN_FORSTART_VAL__1) && (I  <= __FN_FOREND_VAL__1) ) : ( (I  <= __FN_FORSTART_VAL__1) && (I  >= __FN_FOREND_VAL__1) ) ; I  += (ushort)__FN_FORSTEP_VAL__1) 
        { 
        __context__.SourceCodeLine = 514;
        if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( AUDIOINPUT == 1 ) )) ) 
            { 
            __context__.SourceCodeLine = 516;
            AUDIO1INFO [ I ]  .UpdateValue ( SAUDIO [ I ]  ) ; 
            } 
        
        __context__.SourceCodeLine = 518;
        if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( AUDIOINPUT == 2 ) )) ) 
            { 
            __context__.SourceCodeLine = 520;
            AUDIO2INFO [ I ]  .UpdateValue ( SAUDIO [ I ]  ) ; 
            } 
        
        __context__.SourceCodeLine = 522;
        if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( AUDIOINPUT == 3 ) )) ) 
            { 
            __context__.SourceCodeLine = 524;
            AUDIO3INFO [ I ]  .UpdateValue ( SAUDIO [ I ]  ) ; 
            } 
        
        __context__.SourceCodeLine = 512;
        }
    
    
    }
    
/// <summary>
/// Same extraction for one videoInputs object with seven keys, stored in VIDEO1INFO to VIDEO4INFO
/// by position. A fifth or later object is parsed and discarded. The offsets are again key length
/// plus 2: name 6, port 6, index 7, vid 5, pid 5, isSelected 12 and selectedFormat 16.
/// </summary>
private void UPDATEVIDEOINFO (  SplusExecutionContext __context__, ushort VIDEOINPUT , CrestronString VIDEOSTRING )
    { 
    ushort START = 0;
    
    ushort I = 0;
    
    short TEMP = 0;
    
    CrestronString DATA;
    DATA  = new CrestronString( CrestronStringEncoding.eEncodingASCII, 255, this );
    
    CrestronString TEMPSTRING;
    TEMPSTRING  = new CrestronString( CrestronStringEncoding.eEncodingASCII, 100, this );
    
    CrestronString[] SVIDEO;
    SVIDEO  = new CrestronString[ 8 ];
    for( uint i = 0; i < 8; i++ )
        SVIDEO [i] = new CrestronString( CrestronStringEncoding.eEncodingASCII, 50, this );
    
    
    __context__.SourceCodeLine = 537;
    if ( Functions.TestForTrue  ( ( Functions.Find( VIDEOTOKEN[ 1 ] , VIDEOSTRING ))  ) ) 
        { 
        __context__.SourceCodeLine = 539;
        // Example: in {"name":"Cam",... the key is at 3, the value starts at 9, and the comma at
        // 14 gives a length of 5 before the quotes are stripped.
        START = (ushort) ( (Functions.Find( VIDEOTOKEN[ 1 ] , VIDEOSTRING ) + 6) ) ; 
        __context__.SourceCodeLine = 540;
        TEMP = (short) ( (Functions.Find( "," , VIDEOSTRING , START ) - START) ) ; 
        __context__.SourceCodeLine = 541;
        if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( TEMP < 0 ) )) ) 
            {
            __context__.SourceCodeLine = 542;
            TEMP = (short) ( (Functions.Find( "}" , VIDEOSTRING , START ) - START) ) ; 
            }
        
        __context__.SourceCodeLine = 544;
        TEMPSTRING  .UpdateValue ( Functions.Mid ( VIDEOSTRING ,  (int) ( START ) ,  (int) ( TEMP ) )  ) ; 
        __context__.SourceCodeLine = 545;
        if ( Functions.TestForTrue  ( ( Functions.Find( "\"" , TEMPSTRING ))  ) ) 
            { 
            __context__.SourceCodeLine = 547;
            TEMPSTRING  .UpdateValue ( Functions.Mid ( TEMPSTRING ,  (int) ( 2 ) ,  (int) ( (Functions.Length( TEMPSTRING ) - 2) ) )  ) ; 
            }
        
        __context__.SourceCodeLine = 549;
        SVIDEO [ 1 ]  .UpdateValue ( TEMPSTRING  ) ; 
        } 
    
    __context__.SourceCodeLine = 551;
    if ( Functions.TestForTrue  ( ( Functions.Find( VIDEOTOKEN[ 2 ] , VIDEOSTRING ))  ) ) 
        { 
        __context__.SourceCodeLine = 553;
        // port is 4 characters long, hence the offset 6. This is the value that STRINGCOMPARE
        // later maps to an input number.
        START = (ushort) ( (Functions.Find( VIDEOTOKEN[ 2 ] , VIDEOSTRING ) + 6) ) ; 
        __context__.SourceCodeLine = 554;
        TEMP = (short) ( (Functions.Find( "," , VIDEOSTRING , START ) - START) ) ; 
        __context__.SourceCodeLine = 555;
        if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( TEMP < 0 ) )) ) 
            {
            __context__.SourceCodeLine = 556;
            TEMP = (short) ( (Functions.Find( "}" , VIDEOSTRING , START ) - START) ) ; 
            }
        
        __context__.SourceCodeLine = 558;
        TEMPSTRING  .UpdateValue ( Functions.Mid ( VIDEOSTRING ,  (int) ( START ) ,  (int) ( TEMP ) )  ) ; 
        __context__.SourceCodeLine = 559;
        if ( Functions.TestForTrue  ( ( Functions.Find( "\"" , TEMPSTRING ))  ) ) 
            { 
            __context__.SourceCodeLine = 561;
            TEMPSTRING  .UpdateValue ( Functions.Mid ( TEMPSTRING ,  (int) ( 2 ) ,  (int) ( (Functions.Length( TEMPSTRING ) - 2) ) )  ) ; 
            }
        
        __context__.SourceCodeLine = 563;
        SVIDEO [ 2 ]  .UpdateValue ( TEMPSTRING  ) ; 
        } 
    
    __context__.SourceCodeLine = 565;
    if ( Functions.TestForTrue  ( ( Functions.Find( VIDEOTOKEN[ 3 ] , VIDEOSTRING ))  ) ) 
        { 
        __context__.SourceCodeLine = 567;
        // index is 5 characters long, hence the offset 7.
        START = (ushort) ( (Functions.Find( VIDEOTOKEN[ 3 ] , VIDEOSTRING ) + 7) ) ; 
        __context__.SourceCodeLine = 568;
        TEMP = (short) ( (Functions.Find( "," , VIDEOSTRING , START ) - START) ) ; 
        __context__.SourceCodeLine = 569;
        if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( TEMP < 0 ) )) ) 
            {
            __context__.SourceCodeLine = 570;
            TEMP = (short) ( (Functions.Find( "}" , VIDEOSTRING , START ) - START) ) ; 
            }
        
        __context__.SourceCodeLine = 572;
        TEMPSTRING  .UpdateValue ( Functions.Mid ( VIDEOSTRING ,  (int) ( START ) ,  (int) ( TEMP ) )  ) ; 
        __context__.SourceCodeLine = 573;
        if ( Functions.TestForTrue  ( ( Functions.Find( "\"" , TEMPSTRING ))  ) ) 
            { 
            __context__.SourceCodeLine = 575;
            TEMPSTRING  .UpdateValue ( Functions.Mid ( TEMPSTRING ,  (int) ( 2 ) ,  (int) ( (Functions.Length( TEMPSTRING ) - 2) ) )  ) ; 
            }
        
        __context__.SourceCodeLine = 577;
        SVIDEO [ 3 ]  .UpdateValue ( TEMPSTRING  ) ; 
        } 
    
    __context__.SourceCodeLine = 579;
    if ( Functions.TestForTrue  ( ( Functions.Find( VIDEOTOKEN[ 4 ] , VIDEOSTRING ))  ) ) 
        { 
        __context__.SourceCodeLine = 581;
        // vid and pid are each 3 characters long, hence the offset 5.
        START = (ushort) ( (Functions.Find( VIDEOTOKEN[ 4 ] , VIDEOSTRING ) + 5) ) ; 
        __context__.SourceCodeLine = 582;
        TEMP = (short) ( (Functions.Find( "," , VIDEOSTRING , START ) - START) ) ; 
        __context__.SourceCodeLine = 583;
        if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( TEMP < 0 ) )) ) 
            {
            __context__.SourceCodeLine = 584;
            TEMP = (short) ( (Functions.Find( "}" , VIDEOSTRING , START ) - START) ) ; 
            }
        
        __context__.SourceCodeLine = 586;
        TEMPSTRING  .UpdateValue ( Functions.Mid ( VIDEOSTRING ,  (int) ( START ) ,  (int) ( TEMP ) )  ) ; 
        __context__.SourceCodeLine = 587;
        if ( Functions.TestForTrue  ( ( Functions.Find( "\"" , TEMPSTRING ))  ) ) 
            { 
            __context__.SourceCodeLine = 589;
            TEMPSTRING  .UpdateValue ( Functions.Mid ( TEMPSTRING ,  (int) ( 2 ) ,  (int) ( (Functions.Length( TEMPSTRING ) - 2) ) )  ) ; 
            }
        
        __context__.SourceCodeLine = 591;
        SVIDEO [ 4 ]  .UpdateValue ( TEMPSTRING  ) ; 
        } 
    
    __context__.SourceCodeLine = 593;
    if ( Functions.TestForTrue  ( ( Functions.Find( VIDEOTOKEN[ 5 ] , VIDEOSTRING ))  ) ) 
        { 
        __context__.SourceCodeLine = 595;
        START = (ushort) ( (Functions.Find( VIDEOTOKEN[ 5 ] , VIDEOSTRING ) + 5) ) ; 
        __context__.SourceCodeLine = 596;
        TEMP = (short) ( (Functions.Find( "," , VIDEOSTRING , START ) - START) ) ; 
        __context__.SourceCodeLine = 597;
        if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( TEMP < 0 ) )) ) 
            {
            __context__.SourceCodeLine = 598;
            TEMP = (short) ( (Functions.Find( "}" , VIDEOSTRING , START ) - START) ) ; 
            }
        
        __context__.SourceCodeLine = 600;
        TEMPSTRING  .UpdateValue ( Functions.Mid ( VIDEOSTRING ,  (int) ( START ) ,  (int) ( TEMP ) )  ) ; 
        __context__.SourceCodeLine = 601;
        if ( Functions.TestForTrue  ( ( Functions.Find( "\"" , TEMPSTRING ))  ) ) 
            { 
            __context__.SourceCodeLine = 603;
            TEMPSTRING  .UpdateValue ( Functions.Mid ( TEMPSTRING ,  (int) ( 2 ) ,  (int) ( (Functions.Length( TEMPSTRING ) - 2) ) )  ) ; 
            }
        
        __context__.SourceCodeLine = 605;
        SVIDEO [ 5 ]  .UpdateValue ( TEMPSTRING  ) ; 
        } 
    
    __context__.SourceCodeLine = 607;
    if ( Functions.TestForTrue  ( ( Functions.Find( VIDEOTOKEN[ 6 ] , VIDEOSTRING ))  ) ) 
        { 
        __context__.SourceCodeLine = 609;
        // isSelected is 10 characters long, hence the offset 12. The result is compared to the
        // text true by STATUSPARSERHTTP.
        START = (ushort) ( (Functions.Find( VIDEOTOKEN[ 6 ] , VIDEOSTRING ) + 12) ) ; 
        __context__.SourceCodeLine = 610;
        TEMP = (short) ( (Functions.Find( "," , VIDEOSTRING , START ) - START) ) ; 
        __context__.SourceCodeLine = 611;
        if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( TEMP < 0 ) )) ) 
            {
            __context__.SourceCodeLine = 612;
            TEMP = (short) ( (Functions.Find( "}" , VIDEOSTRING , START ) - START) ) ; 
            }
        
        __context__.SourceCodeLine = 614;
        TEMPSTRING  .UpdateValue ( Functions.Mid ( VIDEOSTRING ,  (int) ( START ) ,  (int) ( TEMP ) )  ) ; 
        __context__.SourceCodeLine = 615;
        if ( Functions.TestForTrue  ( ( Functions.Find( "\"" , TEMPSTRING ))  ) ) 
            { 
            __context__.SourceCodeLine = 617;
            TEMPSTRING  .UpdateValue ( Functions.Mid ( TEMPSTRING ,  (int) ( 2 ) ,  (int) ( (Functions.Length( TEMPSTRING ) - 2) ) )  ) ; 
            }
        
        __context__.SourceCodeLine = 619;
        SVIDEO [ 6 ]  .UpdateValue ( TEMPSTRING  ) ; 
        } 
    
    __context__.SourceCodeLine = 621;
    if ( Functions.TestForTrue  ( ( Functions.Find( VIDEOTOKEN[ 7 ] , VIDEOSTRING ))  ) ) 
        { 
        __context__.SourceCodeLine = 623;
        // selectedFormat is 14 characters long, hence the offset 16. This slot becomes the
        // resolution text of the input's port.
        START = (ushort) ( (Functions.Find( VIDEOTOKEN[ 7 ] , VIDEOSTRING ) + 16) ) ; 
        __context__.SourceCodeLine = 624;
        TEMP = (short) ( (Functions.Find( "," , VIDEOSTRING , START ) - START) ) ; 
        __context__.SourceCodeLine = 625;
        if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( TEMP < 0 ) )) ) 
            {
            __context__.SourceCodeLine = 626;
            TEMP = (short) ( (Functions.Find( "}" , VIDEOSTRING , START ) - START) ) ; 
            }
        
        __context__.SourceCodeLine = 628;
        TEMPSTRING  .UpdateValue ( Functions.Mid ( VIDEOSTRING ,  (int) ( START ) ,  (int) ( TEMP ) )  ) ; 
        __context__.SourceCodeLine = 629;
        if ( Functions.TestForTrue  ( ( Functions.Find( "\"" , TEMPSTRING ))  ) ) 
            { 
            __context__.SourceCodeLine = 631;
            TEMPSTRING  .UpdateValue ( Functions.Mid ( TEMPSTRING ,  (int) ( 2 ) ,  (int) ( (Functions.Length( TEMPSTRING ) - 2) ) )  ) ; 
            }
        
        __context__.SourceCodeLine = 633;
        SVIDEO [ 7 ]  .UpdateValue ( TEMPSTRING  ) ; 
        } 
    
    __context__.SourceCodeLine = 636;
    ushort __FN_FORSTART_VAL__1 = (ushort) ( 1 ) ;
    ushort __FN_FOREND_VAL__1 = (ushort) ( 7 ) ;
    int __FN_FORSTEP_VAL__1 = (int)1; 
    // Copies slots 1..7 into the array chosen by VIDEOINPUT. A value outside 1..4 writes nothing.
    for ( I  = __FN_FORSTART_VAL__1; (__FN_FORSTEP_VAL__1 > 0)  ? ( (I  >= __FN_FORSTART_VAL__1) && (I  <= __FN_FOREND_VAL__1) ) : ( (I  <= __FN_FORSTART_VAL__1) && (I  >= __FN_FOREND_VAL__1) ) ; I  += (ushort)__FN_FORSTEP_VAL__1) 
        { 
        __context__.SourceCodeLine = 638;
        if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( VIDEOINPUT == 1 ) )) ) 
            { 
            __context__.SourceCodeLine = 640;
            VIDEO1INFO [ I ]  .UpdateValue ( SVIDEO [ I ]  ) ; 
            } 
        
        __context__.SourceCodeLine = 642;
        if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( VIDEOINPUT == 2 ) )) ) 
            { 
            __context__.SourceCodeLine = 644;
            VIDEO2INFO [ I ]  .UpdateValue ( SVIDEO [ I ]  ) ; 
            } 
        
        __context__.SourceCodeLine = 646;
        if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( VIDEOINPUT == 3 ) )) ) 
            { 
            __context__.SourceCodeLine = 648;
            VIDEO3INFO [ I ]  .UpdateValue ( SVIDEO [ I ]  ) ; 
            } 
        
        __context__.SourceCodeLine = 650;
        if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( VIDEOINPUT == 4 ) )) ) 
            { 
            __context__.SourceCodeLine = 652;
            VIDEO4INFO [ I ]  .UpdateValue ( SVIDEO [ I ]  ) ; 
            } 
        
        __context__.SourceCodeLine = 636;
        }
    
    
    }
    
/// <summary>
/// Parses a web status body by text search rather than with a JSON parser. Top-level keys go into
/// GENERALINFO, network keys into NETWORKINFO, and each object of the videoInputs and audioInputs
/// arrays goes through UPDATEVIDEOINFO and UPDATEAUDIOINFO. Every result array is cleared first, so
/// a key absent from this body reads as empty. The method returns 1 in every case.
/// </summary>
private ushort CAM230JSONPARSE (  SplusExecutionContext __context__, CrestronString CAM230JSON ) 
    { 
    CrestronString LISTODEVICES;
    LISTODEVICES  = new CrestronString( CrestronStringEncoding.eEncodingASCII, 4096, this );
    
    CrestronString STDEVICES;
    STDEVICES  = new CrestronString( CrestronStringEncoding.eEncodingASCII, 30, this );
    
    short I = 0;
    
    short START = 0;
    
    short P_START = 0;
    
    short END = 0;
    
    CrestronString DATA;
    DATA  = new CrestronString( CrestronStringEncoding.eEncodingASCII, 255, this );
    
    
    __context__.SourceCodeLine = 665;
    // Clearing first means results from an earlier body cannot survive into this one.
    Functions.SetArray( GENERALINFO , "" ) ; 
    __context__.SourceCodeLine = 666;
    Functions.SetArray( NETWORKINFO , "" ) ; 
    __context__.SourceCodeLine = 667;
    Functions.SetArray( VIDEO1INFO , "" ) ; 
    __context__.SourceCodeLine = 668;
    Functions.SetArray( VIDEO2INFO , "" ) ; 
    __context__.SourceCodeLine = 669;
    Functions.SetArray( VIDEO3INFO , "" ) ; 
    __context__.SourceCodeLine = 670;
    Functions.SetArray( VIDEO4INFO , "" ) ; 
    __context__.SourceCodeLine = 671;
    Functions.SetArray( AUDIO1INFO , "" ) ; 
    __context__.SourceCodeLine = 672;
    Functions.SetArray( AUDIO2INFO , "" ) ; 
    __context__.SourceCodeLine = 673;
    Functions.SetArray( AUDIO3INFO , "" ) ; 
    __context__.SourceCodeLine = 676;
    // Token tables are refilled on every call. Their slot order is what STATUSPARSERHTTP depends
    // on when it reads GENERALINFO 1..7 and NETWORKINFO 2 and 3 by number.
    INFOTOKEN [ 1 ]  .UpdateValue ( "firmwareVersion"  ) ; 
    __context__.SourceCodeLine = 677;
    INFOTOKEN [ 2 ]  .UpdateValue ( "boardRevision"  ) ; 
    __context__.SourceCodeLine = 678;
    INFOTOKEN [ 3 ]  .UpdateValue ( "temperature"  ) ; 
    __context__.SourceCodeLine = 679;
    INFOTOKEN [ 4 ]  .UpdateValue ( "hdmiOutput"  ) ; 
    __context__.SourceCodeLine = 680;
    INFOTOKEN [ 5 ]  .UpdateValue ( "usbOutput"  ) ; 
    __context__.SourceCodeLine = 681;
    INFOTOKEN [ 6 ]  .UpdateValue ( "videoInputSwitchMode"  ) ; 
    __context__.SourceCodeLine = 682;
    INFOTOKEN [ 7 ]  .UpdateValue ( "audioInputSwitchMode"  ) ; 
    __context__.SourceCodeLine = 684;
    // Video keys are in the slot order that the VIDEOnINFO arrays follow.
    VIDEOTOKEN [ 1 ]  .UpdateValue ( "name"  ) ; 
    __context__.SourceCodeLine = 685;
    VIDEOTOKEN [ 2 ]  .UpdateValue ( "port"  ) ; 
    __context__.SourceCodeLine = 686;
    VIDEOTOKEN [ 3 ]  .UpdateValue ( "index"  ) ; 
    __context__.SourceCodeLine = 687;
    VIDEOTOKEN [ 4 ]  .UpdateValue ( "vid"  ) ; 
    __context__.SourceCodeLine = 688;
    VIDEOTOKEN [ 5 ]  .UpdateValue ( "pid"  ) ; 
    __context__.SourceCodeLine = 689;
    VIDEOTOKEN [ 6 ]  .UpdateValue ( "isSelected"  ) ; 
    __context__.SourceCodeLine = 690;
    VIDEOTOKEN [ 7 ]  .UpdateValue ( "selectedFormat"  ) ; 
    __context__.SourceCodeLine = 692;
    // Audio keys are in the slot order that the AUDIOnINFO arrays follow.
    AUDIOTOKEN [ 1 ]  .UpdateValue ( "name"  ) ; 
    __context__.SourceCodeLine = 693;
    AUDIOTOKEN [ 2 ]  .UpdateValue ( "index"  ) ; 
    __context__.SourceCodeLine = 694;
    AUDIOTOKEN [ 3 ]  .UpdateValue ( "isSelected"  ) ; 
    __context__.SourceCodeLine = 696;
    // Network keys: 2 is mac and 3 is ip, which are the two slots sent to outputs.
    ETHERNETTOKEN [ 1 ]  .UpdateValue ( "mode"  ) ; 
    __context__.SourceCodeLine = 697;
    ETHERNETTOKEN [ 2 ]  .UpdateValue ( "mac"  ) ; 
    __context__.SourceCodeLine = 698;
    ETHERNETTOKEN [ 3 ]  .UpdateValue ( "ip"  ) ; 
    __context__.SourceCodeLine = 699;
    ETHERNETTOKEN [ 4 ]  .UpdateValue ( "netmask"  ) ; 
    __context__.SourceCodeLine = 700;
    ETHERNETTOKEN [ 5 ]  .UpdateValue ( "gateway"  ) ; 
    
    __context__.SourceCodeLine = 703;
    short __FN_FORSTART_VAL__1 = (short) ( 1 ) ;
    short __FN_FOREND_VAL__1 = (short) ( Functions.GetNumArrayRows( INFOTOKEN ) ) ;
    int __FN_FORSTEP_VAL__1 = (int)1; 
    // Walks the general key table from slot 1.
    for ( I  = __FN_FORSTART_VAL__1; (__FN_FORSTEP_VAL__1 > 0)  ? ( (I  >= __FN_FORSTART_VAL__1) && (I  <= __FN_FOREND_VAL__1) ) : ( (I  <= __FN_FORSTART_VAL__1) && (I  >= __FN_FOREND_VAL__1) ) ; I  += (short)__FN_FORSTEP_VAL__1) 
        { 
        __context__.SourceCodeLine = 706;
        // Each key is searched from the start of the whole body, so the first occurrence anywhere
        // in the text is the one used.
        if ( Functions.TestForTrue  ( ( Functions.Find( INFOTOKEN[ I ] , CAM230JSON ))  ) ) 
            { 
            __context__.SourceCodeLine = 708;
            if ( Functions.TestForTrue  ( ( DEBUG  .Value)  ) ) 
                {
                __context__.SourceCodeLine = 708;
                Trace( "Foud {0}", INFOTOKEN[ I ]) ; 
                }
            
            __context__.SourceCodeLine = 710;
            // START skips the key, its closing quote and the colon. Example: temperature is 11
            // characters long, so if it is found at 50, the value starts at 63.
            START = (short) ( Functions.Find( INFOTOKEN[ I ] , CAM230JSON )+ Functions.Length( INFOTOKEN[ I ] )  + 2 ) ; 
            __context__.SourceCodeLine = 711;
            // The value ends at the next comma, or at the "}" that closes its object when that
            // comes first or no comma follows.
            END = (short) ( (Functions.Find( "," , CAM230JSON , START ) - START) ) ; 
            __context__.SourceCodeLine = 712;
            if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( Functions.TestForTrue( Functions.BoolToInt( END < 0 ) ) || Functions.TestForTrue( Functions.BoolToInt( (Functions.Find( "}" , CAM230JSON , START ) - START) < END ) ) ) ) ) ) 
                {
                __context__.SourceCodeLine = 712;
                // Example: with START 63, the next } at 66 and the next comma at 70, END becomes 3
                // rather than 7, so a value closing its object does not absorb the following text.
                END = (short) ( (Functions.Find( "}" , CAM230JSON , START ) - START) ) ; 
                }
            
            __context__.SourceCodeLine = 713;
            DATA  .UpdateValue ( Functions.Mid ( CAM230JSON ,  (int) ( START ) ,  (int) ( END ) )  ) ; 
            __context__.SourceCodeLine = 714;
            // A quoted value loses its first and last characters, as in UPDATEAUDIOINFO. Example:
            // "1.2" becomes 1.2.
            if ( Functions.TestForTrue  ( ( Functions.Find( "\"" , DATA ))  ) ) 
                { 
                __context__.SourceCodeLine = 716;
                DATA  .UpdateValue ( Functions.Mid ( DATA ,  (int) ( 2 ) ,  (int) ( (Functions.Length( DATA ) - 2) ) )  ) ; 
                }
            
            __context__.SourceCodeLine = 718;
            GENERALINFO [ I ]  .UpdateValue ( DATA  ) ; 
            } 
        
        else 
            { 
            __context__.SourceCodeLine = 720;
            // An absent key is stored as empty, so its output is cleared when STATUSPARSERHTTP
            // copies it.
            GENERALINFO [ I ]  .UpdateValue ( ""  ) ; 
            __context__.SourceCodeLine = 720;
            if ( Functions.TestForTrue  ( ( DEBUG  .Value)  ) ) 
                {
                __context__.SourceCodeLine = 720;
                Trace( "NotFoud {0}", INFOTOKEN[ I ]) ; 
                }
            
            }
        
        __context__.SourceCodeLine = 703;
        }
    
    __context__.SourceCodeLine = 724;
    // networkEth0 only decides whether to look. The network keys are then searched from the start
    // of the body, not from that marker.
    if ( Functions.TestForTrue  ( ( Functions.Find( "networkEth0" , CAM230JSON ))  ) ) 
        { 
        __context__.SourceCodeLine = 726;
        short __FN_FORSTART_VAL__2 = (short) ( 1 ) ;
        short __FN_FOREND_VAL__2 = (short) ( Functions.GetNumArrayRows( ETHERNETTOKEN ) ) ;
        int __FN_FORSTEP_VAL__2 = (int)1; 
        for ( I  = __FN_FORSTART_VAL__2; (__FN_FORSTEP_VAL__2 > 0)  ? ( (I  >= __FN_FORSTART_VAL__2) && (I  <= __FN_FOREND_VAL__2) ) : ( (I  <= __FN_FORSTART_VAL__2) && (I  >= __FN_FOREND_VAL__2) ) ; I  += (short)__FN_FORSTEP_VAL__2) 
            { 
            __context__.SourceCodeLine = 728;
            if ( Functions.TestForTrue  ( ( DEBUG  .Value)  ) ) 
                {
                __context__.SourceCodeLine = 728;
                // This trace runs before the key is checked, so it is logged for absent keys as
                // well.
                Trace( "Foud {0}", ETHERNETTOKEN[ I ]) ; 
                }
            
            __context__.SourceCodeLine = 730;
            if ( Functions.TestForTrue  ( ( Functions.Find( ETHERNETTOKEN[ I ] , CAM230JSON ))  ) ) 
                { 
                __context__.SourceCodeLine = 732;
                // Same key length plus 2 offset as the general keys. Example: mac is 3 characters
                // long, so if it is found at 200, the value starts at 205.
                START = (short) ( Functions.Find( ETHERNETTOKEN[ I ] , CAM230JSON )+ Functions.Length( ETHERNETTOKEN[ I ] )  + 2 ) ; 
                __context__.SourceCodeLine = 733;
                END = (short) ( (Functions.Find( "," , CAM230JSON , START ) - START) ) ; 
                __context__.SourceCodeLine = 735;
                if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( END < 0 ) )) ) 
                    {
                    __context__.SourceCodeLine = 736;
                    END = (short) ( (Functions.Find( "}" , CAM230JSON , START ) - START) ) ; 
                    }
                
                __context__.SourceCodeLine = 738;
                DATA  .UpdateValue ( Functions.Mid ( CAM230JSON ,  (int) ( START ) ,  (int) ( END ) )  ) ; 
                __context__.SourceCodeLine = 739;
                if ( Functions.TestForTrue  ( ( Functions.Find( "\"" , DATA ))  ) ) 
                    { 
                    __context__.SourceCodeLine = 741;
                    // Here the quoted value ends at the next quote after position 2, rather than
                    // by dropping the last character. Example: "aa:bb" has its closing quote at 7,
                    // so Mid(2, 5) gives aa:bb.
                    DATA  .UpdateValue ( Functions.Mid ( DATA ,  (int) ( 2 ) ,  (int) ( (Functions.Find( "\"" , DATA , 2 ) - 2) ) )  ) ; 
                    }
                
                __context__.SourceCodeLine = 743;
                NETWORKINFO [ I ]  .UpdateValue ( DATA  ) ; 
                } 
            
            else 
                { 
                __context__.SourceCodeLine = 745;
                NETWORKINFO [ I ]  .UpdateValue ( ""  ) ; 
                __context__.SourceCodeLine = 745;
                if ( Functions.TestForTrue  ( ( DEBUG  .Value)  ) ) 
                    {
                    __context__.SourceCodeLine = 745;
                    Trace( "NotFoud {0}", ETHERNETTOKEN[ I ]) ; 
                    }
                
                }
            
            __context__.SourceCodeLine = 726;
            }
        
        }
    
    __context__.SourceCodeLine = 750;
    // The array is only parsed when its key is present, so the VIDEOnINFO arrays stay empty from
    // the clearing above otherwise.
    if ( Functions.TestForTrue  ( ( Functions.Find( "videoInputs" , CAM230JSON ))  ) ) 
        { 
        __context__.SourceCodeLine = 752;
        // START is the first character after the [ that follows videoInputs.
        START = (short) ( (Functions.Find( "[" , CAM230JSON , Functions.Find( "videoInputs" , CAM230JSON ) ) + 1) ) ; 
        __context__.SourceCodeLine = 753;
        // END is the length up to the next ], so LISTODEVICES receives the array contents without
        // its brackets.
        END = (short) ( (Functions.Find( "]" , CAM230JSON , START ) - START) ) ; 
        __context__.SourceCodeLine = 754;
        LISTODEVICES  .UpdateValue ( Functions.Mid ( CAM230JSON ,  (int) ( START ) ,  (int) ( END ) )  ) ; 
        __context__.SourceCodeLine = 755;
        I = (short) ( 1 ) ; 
        __context__.SourceCodeLine = 756;
        // The loop stops once 2 or fewer characters remain, which covers leftover separators after
        // the last object.
        while ( Functions.TestForTrue  ( ( Functions.BoolToInt ( Functions.Length( LISTODEVICES ) > 2 ) )) ) 
            { 
            __context__.SourceCodeLine = 758;
            // Remove cuts the text up to and including the next } from LISTODEVICES and returns
            // it, so each pass handles one device object and shortens the list.
            DATA  .UpdateValue ( Functions.Remove ( "}" , LISTODEVICES )  ) ; 
            __context__.SourceCodeLine = 759;
            UPDATEVIDEOINFO (  __context__ , (ushort)( I ), DATA) ; 
            __context__.SourceCodeLine = 760;
            if ( Functions.TestForTrue  ( ( DEBUG  .Value)  ) ) 
                {
                __context__.SourceCodeLine = 760;
                Trace( "Foud videoInputs {0:d}", (short)I ) ; 
                }
            
            __context__.SourceCodeLine = 761;
            I = (short) ( I + 1 ) ; 
            __context__.SourceCodeLine = 756;
            }
        
        }
    
    __context__.SourceCodeLine = 766;
    // Same slicing for the audio array. Its objects fill AUDIO1INFO to AUDIO3INFO.
    if ( Functions.TestForTrue  ( ( Functions.Find( "audioInputs" , CAM230JSON ))  ) ) 
        { 
        __context__.SourceCodeLine = 768;
        START = (short) ( (Functions.Find( "[" , CAM230JSON , Functions.Find( "audioInputs" , CAM230JSON ) ) + 1) ) ; 
        __context__.SourceCodeLine = 769;
        END = (short) ( (Functions.Find( "]" , CAM230JSON , START ) - START) ) ; 
        __context__.SourceCodeLine = 770;
        LISTODEVICES  .UpdateValue ( Functions.Mid ( CAM230JSON ,  (int) ( START ) ,  (int) ( END ) )  ) ; 
        __context__.SourceCodeLine = 772;
        I = (short) ( 1 ) ; 
        __context__.SourceCodeLine = 773;
        // As for video, each pass removes one object through the next }.
        while ( Functions.TestForTrue  ( ( Functions.BoolToInt ( Functions.Length( LISTODEVICES ) > 2 ) )) ) 
            { 
            __context__.SourceCodeLine = 775;
            DATA  .UpdateValue ( Functions.Remove ( "}" , LISTODEVICES )  ) ; 
            __context__.SourceCodeLine = 778;
            // Objects beyond the third are parsed and then discarded by UPDATEAUDIOINFO.
            UPDATEAUDIOINFO (  __context__ , (ushort)( I ), DATA) ; 
            __context__.SourceCodeLine = 779;
            if ( Functions.TestForTrue  ( ( DEBUG  .Value)  ) ) 
                {
                __context__.SourceCodeLine = 779;
                Trace( "Foud audioInputs {0:d}", (short)I ) ; 
                }
            
            __context__.SourceCodeLine = 781;
            I = (short) ( I + 1 ) ; 
            __context__.SourceCodeLine = 773;
            }
        
        }
    
    __context__.SourceCodeLine = 785;
    if ( Functions.TestForTrue  ( ( DEBUG  .Value)  ) ) 
        {
        __context__.SourceCodeLine = 785;
        Trace( "Finished parsing JSON") ; 
        }
    
    __context__.SourceCodeLine = 787;
    return (ushort)( 1) ; 
    
    }
    
/// <summary>
/// Rebuilds the HTTP body and handles it once complete. CODE is the status code, CMD is the chunk
/// text and CMDLEN is the expected total length. A chunk shorter than CMDLEN is appended, and a
/// chunk at least CMDLEN long replaces whatever was gathered. Example: CMDLEN 3000 with chunks of
/// 2000 and 1000 is handled after the second chunk, at 3000.
/// </summary>
private void STATUSPARSERHTTP (  SplusExecutionContext __context__, ushort CODE, CrestronString CMD , ushort CMDLEN )
    { 
    CrestronString CONTENT;
    CONTENT  = new CrestronString( CrestronStringEncoding.eEncodingASCII, 4096, this );
    
    
    __context__.SourceCodeLine = 795;
    // A chunk as long as the whole body starts the buffer over, which also discards any leftover
    // from an earlier, unfinished response.
    if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( Functions.Length( CMD ) < CMDLEN ) )) ) 
        { 
        __context__.SourceCodeLine = 797;
        RESPONSE_CONTENT  .UpdateValue ( RESPONSE_CONTENT + CMD  ) ; 
        } 
    
    else 
        { 
        __context__.SourceCodeLine = 801;
        RESPONSE_CONTENT  .UpdateValue ( CMD  ) ; 
        }
    
    __context__.SourceCodeLine = 804;
    // Handling needs the gathered length to equal CMDLEN exactly. Until then, IREADY stays 0 and
    // the reply timeout remains cancelled by the response handler.
    if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( Functions.Length( RESPONSE_CONTENT ) == CMDLEN ) )) ) 
        { 
        __context__.SourceCodeLine = 807;
        // The body is moved to CONTENT and the buffer emptied before handling, so the next
        // response starts from nothing.
        CONTENT  .UpdateValue ( RESPONSE_CONTENT  ) ; 
        __context__.SourceCodeLine = 808;
        RESPONSE_CONTENT  .UpdateValue ( ""  ) ; 
        __context__.SourceCodeLine = 810;
        if ( Functions.TestForTrue  ( ( DEBUG  .Value)  ) ) 
            {
            __context__.SourceCodeLine = 810;
            Trace( "received data len: {0:d}", (short)Functions.Length( CONTENT ) ) ; 
            }
        
        __context__.SourceCodeLine = 812;
        // Only a 200 body is parsed for data. Codes 400 and 401 are handled below by their text,
        // and any other code only frees the sender.
        if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( CODE == 200 ) )) ) 
            { 
            __context__.SourceCodeLine = 814;
            if ( Functions.TestForTrue  ( ( DEBUG  .Value)  ) ) 
                {
                __context__.SourceCodeLine = 814;
                Trace( "ParsingThis: {0}", CONTENT) ; 
                }
            
            __context__.SourceCodeLine = 816;
            // A body containing success answers a command. Otherwise a 200 carries a token or
            // status data.
            if ( Functions.TestForTrue  ( ( Functions.Find( "success" , CONTENT ))  ) ) 
                { 
                __context__.SourceCodeLine = 818;
                // reset is tested before set because reset contains set. After a reboot, IREADY
                // stays 0 for the 30 s wait, so commands raised meanwhile are queued, and no poll
                // delay is started.
                if ( Functions.TestForTrue  ( ( Functions.Find( "reset" , MCOMMAND ))  ) ) 
                    { 
                    __context__.SourceCodeLine = 820;
                    CreateWait ( "__SPLS_TMPVAR__WAITLABEL_1__" , 3000 , __SPLS_TMPVAR__WAITLABEL_1___Callback ) ; 
                    } 
                
                else 
                    { 
                    __context__.SourceCodeLine = 826;
                    // set covers setVideoInput, setAudioInput, setHdmi and the two mode commands,
                    // and rstr is the factory reset. The current settings are read back after any
                    // of them.
                    if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( Functions.TestForTrue( Functions.Find( "set" , MCOMMAND ) ) || Functions.TestForTrue( Functions.Find("rstr" , MCOMMAND ) ) ) ) ) ) 
                        { 
                        __context__.SourceCodeLine = 828;
                        Functions.SetArray( SSOURCE_RES , "" ) ; 
                        __context__.SourceCodeLine = 829;
                        Functions.SetArray( SAUDIO_NAME , "" ) ; 
                        __context__.SourceCodeLine = 830;
                        // IREADY is still 0, so status is queued rather than sent. IREADY is then
                        // set, and the check at the end sends it as the queue head.
                        SENDSTORECOMMAND (  __context__ , "status") ; 
                        __context__.SourceCodeLine = 831;
                        IREADY = (ushort) ( 1 ) ; 
                        } 
                    
                    else 
                        { 
                        __context__.SourceCodeLine = 835;
                        if ( Functions.TestForTrue  ( ( DEBUG  .Value)  ) ) 
                            {
                            __context__.SourceCodeLine = 835;
                            Trace( "{0} Success", MCOMMAND ) ; 
                            }
                        
                        __context__.SourceCodeLine = 836;
                        IREADY = (ushort) ( 1 ) ; 
                        }
                    
                    }
                
                } 
            
            else 
                { 
                __context__.SourceCodeLine = 840;
                // Token reply: the token is the text between the first :" and the next "}.
                // Example: {"k":"abc"} has :" at 5, so START is 7; "} is at 10, so END is 3, which
                // gives abc.
                if ( Functions.TestForTrue  ( ( Functions.Find( "getAccessToken" , MCOMMAND ))  ) ) 
                    { 
                    __context__.SourceCodeLine = 842;
                    // START and END here are the class fields, so this branch overwrites any
                    // values left by the serial parser.
                    START = (ushort) ( (Functions.Find( ":\"" , CONTENT ) + 2) ) ; 
                    __context__.SourceCodeLine = 843;
                    END = (ushort) ( (Functions.Find( "\"}" , CONTENT , START ) - START) ) ; 
                    __context__.SourceCodeLine = 844;
                    APITOKEN  .UpdateValue ( Functions.Mid ( CONTENT ,  (int) ( START ) ,  (int) ( END ) )  ) ; 
                    __context__.SourceCodeLine = 845;
                    IREADY = (ushort) ( 1 ) ; 
                    } 
                
                else 
                    { 
                    __context__.SourceCodeLine = 849;
                    // Every other 200 body is treated as status JSON. The return value is not
                    // used.
                    CAM230JSONPARSE( __context__ , CONTENT) ; 
                    __context__.SourceCodeLine = 852;
                    // Slots follow INFOTOKEN order: 1 firmware, 2 board revision, 3 temperature, 4
                    // HDMI output, 5 USB output, 6 video switch mode and 7 audio switch mode.
                    FIRMV  .UpdateValue ( GENERALINFO [ 1 ]  ) ; 
                    __context__.SourceCodeLine = 853;
                    BOARDV  .UpdateValue ( GENERALINFO [ 2 ]  ) ; 
                    __context__.SourceCodeLine = 854;
                    TEMP_C  .UpdateValue ( GENERALINFO [ 3 ]  ) ; 
                    __context__.SourceCodeLine = 855;
                    HDMI_OUT_RESOLUTION_FB  .UpdateValue ( GENERALINFO [ 4 ]  ) ; 
                    __context__.SourceCodeLine = 856;
                    USB_RESOLUTION_FB  .UpdateValue ( GENERALINFO [ 5 ]  ) ; 
                    __context__.SourceCodeLine = 857;
                    VIDEO_SWITCHING_MODE_FB  .UpdateValue ( GENERALINFO [ 6 ]  ) ; 
                    __context__.SourceCodeLine = 858;
                    AUDIO_SWITCHING_MODE_FB  .UpdateValue ( GENERALINFO [ 7 ]  ) ; 
                    __context__.SourceCodeLine = 860;
                    // NETWORKINFO follows ETHERNETTOKEN order: 3 is ip and 2 is mac.
                    DEVICE_IP  .UpdateValue ( NETWORKINFO [ 3 ]  ) ; 
                    __context__.SourceCodeLine = 861;
                    DEVICE_MAC  .UpdateValue ( NETWORKINFO [ 2 ]  ) ; 
                    __context__.SourceCodeLine = 864;
                    // The first video entry whose isSelected is true sets the source feedback from
                    // its port name. If no entry is true, the output keeps its previous value.
                    if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( VIDEO1INFO [ 6 ] == "true" ) )) ) 
                        {
                        __context__.SourceCodeLine = 865;
                        VIDEO_INPUT_SOURCE_FB  .Value = (ushort) ( STRINGCOMPARE( __context__ , VIDEO1INFO [ 2 ]) ) ; 
                        }
                    
                    else 
                        {
                        __context__.SourceCodeLine = 866;
                        if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( VIDEO2INFO [ 6 ] == "true" ) )) ) 
                            {
                            __context__.SourceCodeLine = 867;
                            VIDEO_INPUT_SOURCE_FB  .Value = (ushort) ( STRINGCOMPARE( __context__ , VIDEO2INFO [ 2 ]) ) ; 
                            }
                        
                        else 
                            {
                            __context__.SourceCodeLine = 868;
                            if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( VIDEO3INFO [ 6 ] == "true" ) )) ) 
                                {
                                __context__.SourceCodeLine = 869;
                                VIDEO_INPUT_SOURCE_FB  .Value = (ushort) ( STRINGCOMPARE( __context__ , VIDEO3INFO [ 2 ]) ) ; 
                                }
                            
                            else 
                                {
                                __context__.SourceCodeLine = 870;
                                if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( VIDEO4INFO [ 6 ] == "true" ) )) ) 
                                    {
                                    __context__.SourceCodeLine = 871;
                                    VIDEO_INPUT_SOURCE_FB  .Value = (ushort) ( STRINGCOMPARE( __context__ , VIDEO4INFO [ 2 ]) ) ; 
                                    }
                                
                                }
                            
                            }
                        
                        }
                    
                    __context__.SourceCodeLine = 875;
                    // For each listed video entry, its selectedFormat goes to the resolution
                    // output of its port number. The first entry's cases also blank some other
                    // outputs, which the later entries can then fill. An entry whose port
                    // STRINGCOMPARE does not know matches no case and writes nothing.
                    if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( VIDEO1INFO [ 1 ] != "" ) )) ) 
                        { 
                        int __SPLS_TMPVAR__SWTCH_1__ = 0;
                        
                        __context__.SourceCodeLine = 876;
                        __SPLS_TMPVAR__SWTCH_1__ = (int) ( STRINGCOMPARE( __context__ , VIDEO1INFO [ 2 ]) ) ; 
                        if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( __SPLS_TMPVAR__SWTCH_1__ == 1 ) )) ) 
                            { 
                            __context__.SourceCodeLine = 879;
                            // Example: if entry 1 has port USB1 and selectedFormat F, INPUT1_RES
                            // becomes F and INPUT2_RES and INPUT3_RES are blanked.
                            INPUT1_RES  .UpdateValue ( VIDEO1INFO [ 7 ]  ) ; 
                            __context__.SourceCodeLine = 880;
                            INPUT2_RES  .UpdateValue ( ""  ) ; 
                            __context__.SourceCodeLine = 881;
                            INPUT3_RES  .UpdateValue ( ""  ) ; 
                            } 
                        
                        else if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( __SPLS_TMPVAR__SWTCH_1__ == 2 ) )) ) 
                            { 
                            __context__.SourceCodeLine = 884;
                            INPUT2_RES  .UpdateValue ( VIDEO1INFO [ 7 ]  ) ; 
                            __context__.SourceCodeLine = 885;
                            INPUT1_RES  .UpdateValue ( ""  ) ; 
                            __context__.SourceCodeLine = 886;
                            INPUT3_RES  .UpdateValue ( ""  ) ; 
                            } 
                        
                        else if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( __SPLS_TMPVAR__SWTCH_1__ == 3 ) )) ) 
                            { 
                            __context__.SourceCodeLine = 889;
                            INPUT3_RES  .UpdateValue ( VIDEO1INFO [ 7 ]  ) ; 
                            __context__.SourceCodeLine = 890;
                            INPUT1_RES  .UpdateValue ( ""  ) ; 
                            __context__.SourceCodeLine = 891;
                            INPUT2_RES  .UpdateValue ( ""  ) ; 
                            } 
                        
                        else if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( __SPLS_TMPVAR__SWTCH_1__ == 4 ) )) ) 
                            { 
                            __context__.SourceCodeLine = 894;
                            INPUT4_RES  .UpdateValue ( VIDEO1INFO [ 7 ]  ) ; 
                            __context__.SourceCodeLine = 895;
                            INPUT1_RES  .UpdateValue ( ""  ) ; 
                            __context__.SourceCodeLine = 896;
                            INPUT2_RES  .UpdateValue ( ""  ) ; 
                            __context__.SourceCodeLine = 897;
                            INPUT3_RES  .UpdateValue ( ""  ) ; 
                            }
                        
                        }
                    
                    __context__.SourceCodeLine = 901;
                    if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( VIDEO2INFO [ 1 ] != "" ) )) ) 
                        { 
                        int __SPLS_TMPVAR__SWTCH_2__ = 0;
                        
                        __context__.SourceCodeLine = 902;
                        __SPLS_TMPVAR__SWTCH_2__ = (int) ( STRINGCOMPARE( __context__ , VIDEO2INFO [ 2 ]) ) ; 
                        // Later entries only write the output of their own port, which leaves the
                        // other outputs as entry 1 set them.
                        if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( __SPLS_TMPVAR__SWTCH_2__ == 1 ) )) ) 
                            { 
                            __context__.SourceCodeLine = 905;
                            INPUT1_RES  .UpdateValue ( VIDEO2INFO [ 7 ]  ) ; 
                            } 
                        
                        else if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( __SPLS_TMPVAR__SWTCH_2__ == 2 ) )) ) 
                            { 
                            __context__.SourceCodeLine = 907;
                            INPUT2_RES  .UpdateValue ( VIDEO2INFO [ 7 ]  ) ; 
                            } 
                        
                        else if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( __SPLS_TMPVAR__SWTCH_2__ == 3 ) )) ) 
                            { 
                            __context__.SourceCodeLine = 909;
                            INPUT3_RES  .UpdateValue ( VIDEO2INFO [ 7 ]  ) ; 
                            } 
                        
                        else if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( __SPLS_TMPVAR__SWTCH_2__ == 4 ) )) ) 
                            { 
                            __context__.SourceCodeLine = 911;
                            INPUT4_RES  .UpdateValue ( VIDEO2INFO [ 7 ]  ) ; 
                            }
                        
                        }
                    
                    __context__.SourceCodeLine = 914;
                    if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( VIDEO3INFO [ 1 ] != "" ) )) ) 
                        { 
                        int __SPLS_TMPVAR__SWTCH_3__ = 0;
                        
                        __context__.SourceCodeLine = 915;
                        __SPLS_TMPVAR__SWTCH_3__ = (int) ( STRINGCOMPARE( __context__ , VIDEO3INFO [ 2 ]) ) ; 
                        if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( __SPLS_TMPVAR__SWTCH_3__ == 1 ) )) ) 
                            { 
                            __context__.SourceCodeLine = 918;
                            INPUT1_RES  .UpdateValue ( VIDEO3INFO [ 7 ]  ) ; 
                            } 
                        
                        else if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( __SPLS_TMPVAR__SWTCH_3__ == 2 ) )) ) 
                            { 
                            __context__.SourceCodeLine = 920;
                            INPUT2_RES  .UpdateValue ( VIDEO3INFO [ 7 ]  ) ; 
                            } 
                        
                        else if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( __SPLS_TMPVAR__SWTCH_3__ == 3 ) )) ) 
                            { 
                            __context__.SourceCodeLine = 922;
                            INPUT3_RES  .UpdateValue ( VIDEO3INFO [ 7 ]  ) ; 
                            } 
                        
                        else if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( __SPLS_TMPVAR__SWTCH_3__ == 4 ) )) ) 
                            { 
                            __context__.SourceCodeLine = 924;
                            INPUT4_RES  .UpdateValue ( VIDEO3INFO [ 7 ]  ) ; 
                            }
                        
                        }
                    
                    __context__.SourceCodeLine = 927;
                    if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( VIDEO4INFO [ 1 ] != "" ) )) ) 
                        { 
                        int __SPLS_TMPVAR__SWTCH_4__ = 0;
                        
                        __context__.SourceCodeLine = 928;
                        __SPLS_TMPVAR__SWTCH_4__ = (int) ( STRINGCOMPARE( __context__ , VIDEO4INFO [ 2 ]) ) ; 
                        if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( __SPLS_TMPVAR__SWTCH_4__ == 1 ) )) ) 
                            { 
                            __context__.SourceCodeLine = 931;
                            INPUT1_RES  .UpdateValue ( VIDEO4INFO [ 7 ]  ) ; 
                            } 
                        
                        else if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( __SPLS_TMPVAR__SWTCH_4__ == 2 ) )) ) 
                            { 
                            __context__.SourceCodeLine = 933;
                            INPUT2_RES  .UpdateValue ( VIDEO4INFO [ 7 ]  ) ; 
                            } 
                        
                        else if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( __SPLS_TMPVAR__SWTCH_4__ == 3 ) )) ) 
                            { 
                            __context__.SourceCodeLine = 935;
                            INPUT3_RES  .UpdateValue ( VIDEO4INFO [ 7 ]  ) ; 
                            } 
                        
                        else if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( __SPLS_TMPVAR__SWTCH_4__ == 4 ) )) ) 
                            { 
                            __context__.SourceCodeLine = 937;
                            INPUT4_RES  .UpdateValue ( VIDEO4INFO [ 7 ]  ) ; 
                            }
                        
                        }
                    
                    __context__.SourceCodeLine = 942;
                    // Audio feedback is zero-based, like the serial index. The first three entries
                    // give 0, 1 and 2, and 4 means none is marked selected.
                    if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( AUDIO1INFO [ 3 ] == "true" ) )) ) 
                        {
                        __context__.SourceCodeLine = 943;
                        AUDIO_INPUT_SOURCE_FB  .Value = (ushort) ( 0 ) ; 
                        }
                    
                    else 
                        {
                        __context__.SourceCodeLine = 944;
                        if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( AUDIO2INFO [ 3 ] == "true" ) )) ) 
                            {
                            __context__.SourceCodeLine = 945;
                            AUDIO_INPUT_SOURCE_FB  .Value = (ushort) ( 1 ) ; 
                            }
                        
                        else 
                            {
                            __context__.SourceCodeLine = 946;
                            if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( AUDIO3INFO [ 3 ] == "true" ) )) ) 
                                {
                                __context__.SourceCodeLine = 947;
                                AUDIO_INPUT_SOURCE_FB  .Value = (ushort) ( 2 ) ; 
                                }
                            
                            else 
                                {
                                __context__.SourceCodeLine = 949;
                                AUDIO_INPUT_SOURCE_FB  .Value = (ushort) ( 4 ) ; 
                                }
                            
                            }
                        
                        }
                    
                    __context__.SourceCodeLine = 952;
                    // Status handling is done, so the sender is freed for the queue check below.
                    IREADY = (ushort) ( 1 ) ; 
                    }
                
                }
            
            } 
        
        else 
            {
            __context__.SourceCodeLine = 955;
            // 400: a locked video input gets its own trace and any other 400 a generic one. The
            // sender is freed in both cases.
            if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( CODE == 400 ) )) ) 
                { 
                __context__.SourceCodeLine = 957;
                if ( Functions.TestForTrue  ( ( Functions.Find( "Video input is locked." , CONTENT ))  ) ) 
                    { 
                    __context__.SourceCodeLine = 959;
                    if ( Functions.TestForTrue  ( ( DEBUG  .Value)  ) ) 
                        {
                        __context__.SourceCodeLine = 959;
                        Trace( "Video switching mode Locked remote switching") ; 
                        }
                    
                    } 
                
                else 
                    { 
                    __context__.SourceCodeLine = 963;
                    if ( Functions.TestForTrue  ( ( DEBUG  .Value)  ) ) 
                        {
                        __context__.SourceCodeLine = 963;
                        Trace( "{0} - Error", MCOMMAND ) ; 
                        }
                    
                    }
                
                __context__.SourceCodeLine = 965;
                IREADY = (ushort) ( 1 ) ; 
                } 
            
            else 
                {
                __context__.SourceCodeLine = 967;
                // 401 is an authorization failure, split by the body text into bad credentials and
                // an expired or absent token.
                if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( CODE == 401 ) )) ) 
                    { 
                    __context__.SourceCodeLine = 969;
                    // A body containing Error is treated as bad credentials, and every queued
                    // command is dropped, because each would fail the same way.
                    if ( Functions.TestForTrue  ( ( Functions.Find( "Error" , CONTENT ))  ) ) 
                        { 
                        __context__.SourceCodeLine = 971;
                        if ( Functions.TestForTrue  ( ( DEBUG  .Value)  ) ) 
                            {
                            __context__.SourceCodeLine = 971;
                            Trace( "Authentification Error, verify Username and password") ; 
                            }
                        
                        __context__.SourceCodeLine = 972;
                        INEXTSTORE = (ushort) ( INEXTSEND ) ; 
                        } 
                    
                    else 
                        { 
                        __context__.SourceCodeLine = 976;
                        // Otherwise the token is discarded. getAccessToken and status are queued
                        // in that order, because IREADY is still 0, and the check at the end sends
                        // getAccessToken first.
                        APITOKEN  .UpdateValue ( ""  ) ; 
                        __context__.SourceCodeLine = 977;
                        // Queued after the token request, so it runs with the new token once that
                        // reply has set APITOKEN.
                        SENDSTORECOMMAND (  __context__ , "getAccessToken") ; 
                        __context__.SourceCodeLine = 978;
                        SENDSTORECOMMAND (  __context__ , "status") ; 
                        }
                    
                    __context__.SourceCodeLine = 981;
                    IREADY = (ushort) ( 1 ) ; 
                    } 
                
                else 
                    { 
                    // Any other status code only traces and frees the sender.
                    __context__.SourceCodeLine = 985;
                    if ( Functions.TestForTrue  ( ( DEBUG  .Value)  ) ) 
                        {
                        __context__.SourceCodeLine = 985;
                        Trace( "Bad Command") ; 
                        }
                    
                    __context__.SourceCodeLine = 986;
                    IREADY = (ushort) ( 1 ) ; 
                    }
                
                }
            
            }
        
        __context__.SourceCodeLine = 988;
        if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( IREADY == 1 ) )) ) 
            { 
            __context__.SourceCodeLine = 990;
            // With the sender free, the next queued command goes out. As in the serial parser,
            // only an empty queue arms the poll delay.
            if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( INEXTSTORE != INEXTSEND ) )) ) 
                { 
                __context__.SourceCodeLine = 992;
                SENDSTORECOMMAND (  __context__ , SQUEUE [ INEXTSEND ] ) ; 
                } 
            
            else 
                { 
                __context__.SourceCodeLine = 996;
                FPOLLTIMEOUT (  __context__  ) ; 
                }
            
            }
        
        }
    
    
    }
    
    /// <summary>
    /// Runs 30 s after a successful web reset. It queues status behind the commands raised meanwhile,
    /// frees the sender and sends what is queued, in order.
    /// </summary>
    public void __SPLS_TMPVAR__WAITLABEL_1___CallbackFn( object stateInfo )
    {
        try { Wait __LocalWait__ = (Wait)stateInfo;
         SplusExecutionContext __context__ = SplusThreadStartCode(__LocalWait__);
        __LocalWait__.RemoveFromList();
        {
            __context__.SourceCodeLine = 822;
            // IREADY is still 0 from the reset send, so status is queued behind the commands that
            // waited rather than sent ahead of them.
            SENDSTORECOMMAND (  __context__ , "status") ; 
            __context__.SourceCodeLine = 823;
            // Freed only now, after status has been queued, so the check below sees a non-empty
            // ring.
            IREADY = (ushort) ( 1 ) ; 
            __context__.SourceCodeLine = 824;
            // The queue head goes out, and its reply carries the rest of the ring forward through
            // the parser.
            if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( INEXTSTORE != INEXTSEND ) )) ) 
                { 
                __context__.SourceCodeLine = 826;
                SENDSTORECOMMAND (  __context__ , SQUEUE [ INEXTSEND ] ) ; 
                } 
            
            }
        
        
        }
        catch(Exception e) { ObjectCatchHandler(e); }
        finally { ObjectFinallyHandler(); }
        }
        
    /// <summary>
    /// Empties RX$ one line at a time. Each line is parsed before the next one is taken, so replies
    /// are handled in the order they arrived.
    /// </summary>
    object RX__DOLLAR___OnChange_0 ( Object __EventInfo__ )
    {
        SignalEventArgs __SignalEventArg__ = (SignalEventArgs)__EventInfo__;
        try
        {
            SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
            
            __context__.SourceCodeLine = 1003;
            while ( Functions.TestForTrue  ( ( Functions.BoolToInt ( Functions.Length( RX__DOLLAR__ ) > 0 ) ) ) ) 
                { 
                __context__.SourceCodeLine = 1005;
                // Gather returns the text up to and including the next line feed and removes it
                // from RX$.
                SLINES  .UpdateValue ( Functions.Gather ( "\x0A" , RX__DOLLAR__ )  ) ; 
                __context__.SourceCodeLine = 1006;
                STATUSPARSERRS232 (  __context__ , SLINES) ; 
                __context__.SourceCodeLine = 1003;
                }
            
        }
        catch(Exception e) { ObjectCatchHandler(e); }
        finally { ObjectFinallyHandler( __SignalEventArg__ ); }
        return this;
        
    }
    
    /// <summary>
    /// Each of the four digital inputs selects its own input number.
    /// </summary>
    object VIDEO_INPUT_SELECT_OnPush_1 ( Object __EventInfo__ )
    {
        SignalEventArgs __SignalEventArg__ = (SignalEventArgs)__EventInfo__;
        try
        {
            SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
            ushort NUMBER = 0;
            
            
            __context__.SourceCodeLine = 1013;
            // GetLastModifiedArrayIndex gives the 1-based element that was pushed. For example,
            // the third element sends SETVIDEOINPUT 3 or setVideoInput?input=3.
            NUMBER = (ushort) ( Functions.GetLastModifiedArrayIndex( __SignalEventArg__ ) ) ; 
            __context__.SourceCodeLine = 1014;
            if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( COMMMODE  == "Serial") )) ) 
                { 
                __context__.SourceCodeLine = 1016;
                // Serial commands carry CR LF here. Web commands do not, because the sender
                // appends it to the URL.
                MakeString ( STEMPCOMMAND , "SETVIDEOINPUT {0:d}\x0D\x0A", (short)NUMBER) ; 
                } 
            
            else 
                { 
                __context__.SourceCodeLine = 1020;
                MakeString ( STEMPCOMMAND , "setVideoInput?input={0:d}", (short)NUMBER) ; 
                }
            
            __context__.SourceCodeLine = 1022;
            SENDSTORECOMMAND (  __context__ , STEMPCOMMAND ) ; 
            
        }
        catch(Exception e) { ObjectCatchHandler(e); }
        finally { ObjectFinallyHandler( __SignalEventArg__ ); }
        return this;
        
    }
    
/// <summary>
/// Sends the analog value as the audio input number on every change.
/// </summary>
object AUDIO_INPUT_SELECT_OnChange_2 ( Object __EventInfo__ )
    {
        SignalEventArgs __SignalEventArg__ = (SignalEventArgs)__EventInfo__;
        try
        {
            SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
            ushort NUMBER = 0;
            
            
            __context__.SourceCodeLine = 1027;
            // The value goes out as received. The cast to short with {0:d} prints values above
            // 32767 as negative, so 40000 becomes -25536.
            NUMBER = (ushort) ( AUDIO_INPUT_SELECT  .UshortValue ) ; 
            __context__.SourceCodeLine = 1028;
            if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( COMMMODE  == "Serial") )) ) 
                { 
                __context__.SourceCodeLine = 1030;
                MakeString ( STEMPCOMMAND , "SETAUDIOINPUT {0:d}\x0D\x0A", (short)NUMBER) ; 
                } 
            
            else 
                { 
                __context__.SourceCodeLine = 1034;
                MakeString ( STEMPCOMMAND , "setAudioInput?input={0:d}", (short)NUMBER) ; 
                }
            
            __context__.SourceCodeLine = 1036;
            SENDSTORECOMMAND (  __context__ , STEMPCOMMAND ) ; 
            
        }
        catch(Exception e) { ObjectCatchHandler(e); }
        finally { ObjectFinallyHandler( __SignalEventArg__ ); }
        return this;
        
    }
    
/// <summary>
/// Sends the analog value as the video switching mode on every change, through the same queue as
/// all other commands.
/// </summary>
object VIDEO_SWITCHING_MODE_OnChange_3 ( Object __EventInfo__ )
    {
        SignalEventArgs __SignalEventArg__ = (SignalEventArgs)__EventInfo__;
        try
        {
            SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
            
            __context__.SourceCodeLine = 1040;
            if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( COMMMODE  == "Serial") )) ) 
                { 
                __context__.SourceCodeLine = 1042;
                MakeString ( STEMPCOMMAND , "SETVIDEOINPUTMODE {0:d}\x0D\x0A", (short)VIDEO_SWITCHING_MODE  .UshortValue) ; 
                } 
            
            else 
                { 
                __context__.SourceCodeLine = 1046;
                MakeString ( STEMPCOMMAND , "setVideoInputMode?mode={0:d}", (short)VIDEO_SWITCHING_MODE  .UshortValue) ; 
                }
            
            __context__.SourceCodeLine = 1048;
            SENDSTORECOMMAND (  __context__ , STEMPCOMMAND ) ; 
            
        }
        catch(Exception e) { ObjectCatchHandler(e); }
        finally { ObjectFinallyHandler( __SignalEventArg__ ); }
        return this;
        
    }
    
/// <summary>
/// Sends the analog value as the audio switching mode on every change.
/// </summary>
object AUDIO_SWITCHING_MODE_OnChange_4 ( Object __EventInfo__ )
    {
        SignalEventArgs __SignalEventArg__ = (SignalEventArgs)__EventInfo__;
        try
        {
            SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
            
            __context__.SourceCodeLine = 1052;
            if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( COMMMODE  == "Serial") )) ) 
                { 
                __context__.SourceCodeLine = 1054;
                MakeString ( STEMPCOMMAND , "SETAUDIOINPUTMODE {0:d}\x0D\x0A", (short)AUDIO_SWITCHING_MODE  .UshortValue) ; 
                } 
            
            else 
                { 
                __context__.SourceCodeLine = 1058;
                MakeString ( STEMPCOMMAND , "setAudioInputMode?mode={0:d}", (short)AUDIO_SWITCHING_MODE  .UshortValue) ; 
                }
            
            __context__.SourceCodeLine = 1060;
            SENDSTORECOMMAND (  __context__ , STEMPCOMMAND ) ; 
            
        }
        catch(Exception e) { ObjectCatchHandler(e); }
        finally { ObjectFinallyHandler( __SignalEventArg__ ); }
        return this;
        
    }
    
/// <summary>
/// Sends the analog value as the HDMI output mode on every change. In web mode, the success reply
/// to this set command triggers a status read-back.
/// </summary>
object HDMI_OUT_RESOLUTION_OnChange_5 ( Object __EventInfo__ )
    {
        SignalEventArgs __SignalEventArg__ = (SignalEventArgs)__EventInfo__;
        try
        {
            SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
            
            __context__.SourceCodeLine = 1064;
            if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( COMMMODE  == "Serial") )) ) 
                { 
                __context__.SourceCodeLine = 1066;
                MakeString ( STEMPCOMMAND , "SETHDMI {0:d}\x0D\x0A", (short)HDMI_OUT_RESOLUTION  .UshortValue) ; 
                } 
            
            else 
                { 
                __context__.SourceCodeLine = 1070;
                MakeString ( STEMPCOMMAND , "setHdmi?mode={0:d}", (short)HDMI_OUT_RESOLUTION  .UshortValue) ; 
                }
            
            __context__.SourceCodeLine = 1072;
            SENDSTORECOMMAND (  __context__ , STEMPCOMMAND ) ; 
            
        }
        catch(Exception e) { ObjectCatchHandler(e); }
        finally { ObjectFinallyHandler( __SignalEventArg__ ); }
        return this;
        
    }
    
/// <summary>
/// A poll pulse starts a cycle only when READYTOPOLL is set. Otherwise POLLING does nothing and the
/// pulse is lost.
/// </summary>
object POLL_OnPush_6 ( Object __EventInfo__ )
    {
        SignalEventArgs __SignalEventArg__ = (SignalEventArgs)__EventInfo__;
        try
        {
            SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
            
            __context__.SourceCodeLine = 1076;
            POLLING (  __context__  ) ; 
            
        }
        catch(Exception e) { ObjectCatchHandler(e); }
        finally { ObjectFinallyHandler( __SignalEventArg__ ); }
        return this;
        
    }
    
/// <summary>
/// Reboot command. In web mode its success reply starts the 30 s wait in STATUSPARSERHTTP. In
/// serial mode its ACK triggers a STATUS read-back, because RESET contains SET.
/// </summary>
object REBOOTDEVICE_OnPush_7 ( Object __EventInfo__ )
    {
        SignalEventArgs __SignalEventArg__ = (SignalEventArgs)__EventInfo__;
        try
        {
            SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
            
            __context__.SourceCodeLine = 1081;
            if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( COMMMODE  == "Serial") )) ) 
                {
                __context__.SourceCodeLine = 1083;
                SENDSTORECOMMAND (  __context__ , "RESET\x0D\x0A") ; 
                }
            
            else 
                {
                __context__.SourceCodeLine = 1087;
                SENDSTORECOMMAND (  __context__ , "reset") ; 
                }
            
        }
        catch(Exception e) { ObjectCatchHandler(e); }
        finally { ObjectFinallyHandler( __SignalEventArg__ ); }
        return this;
        
    }
    
/// <summary>
/// Factory reset. Both RSTR and rstr trigger a status read-back once the device accepts them.
/// </summary>
object FACTORYDEFAULT_OnPush_8 ( Object __EventInfo__ )
    {
        SignalEventArgs __SignalEventArg__ = (SignalEventArgs)__EventInfo__;
        try
        {
            SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
            
            __context__.SourceCodeLine = 1093;
            if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( COMMMODE  == "Serial") )) ) 
                {
                __context__.SourceCodeLine = 1095;
                SENDSTORECOMMAND (  __context__ , "RSTR\x0D\x0A") ; 
                }
            
            else 
                {
                __context__.SourceCodeLine = 1099;
                SENDSTORECOMMAND (  __context__ , "rstr") ; 
                }
            
        }
        catch(Exception e) { ObjectCatchHandler(e); }
        finally { ObjectFinallyHandler( __SignalEventArg__ ); }
        return this;
        
    }
    
/// <summary>
/// Runs on both press and release. A press sends pan -1 and a release sends pan 0. The release goes
/// through the ring like any command, so while the sender is busy the stop request waits behind
/// earlier commands.
/// </summary>
object UVC_LEFT_OnChange_9 ( Object __EventInfo__ )
    {
        SignalEventArgs __SignalEventArg__ = (SignalEventArgs)__EventInfo__;
        try
        {
            SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
            
            __context__.SourceCodeLine = 1105;
            if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( COMMMODE  == "Serial") )) ) 
                { 
                __context__.SourceCodeLine = 1107;
                if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( UVC_LEFT  .Value == 1 ) )) ) 
                    {
                    __context__.SourceCodeLine = 1108;
                    SENDSTORECOMMAND (  __context__ , "PAN -1\x0D\x0A") ; 
                    }
                
                else 
                    {
                    __context__.SourceCodeLine = 1110;
                    SENDSTORECOMMAND (  __context__ , "PAN 0\x0D\x0A") ; 
                    }
                
                } 
            
            else 
                { 
                __context__.SourceCodeLine = 1114;
                if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( UVC_LEFT  .Value == 1 ) )) ) 
                    {
                    __context__.SourceCodeLine = 1115;
                    SENDSTORECOMMAND (  __context__ , "pan?pan=-1") ; 
                    }
                
                else 
                    {
                    __context__.SourceCodeLine = 1117;
                    SENDSTORECOMMAND (  __context__ , "pan?pan=0") ; 
                    }
                
                }
            
        }
        catch(Exception e) { ObjectCatchHandler(e); }
        finally { ObjectFinallyHandler( __SignalEventArg__ ); }
        return this;
        
    }
    
/// <summary>
/// Press sends pan 1 and release sends pan 0, mirroring the left input.
/// </summary>
object UVC_RIGHT_OnChange_10 ( Object __EventInfo__ )
    {
        SignalEventArgs __SignalEventArg__ = (SignalEventArgs)__EventInfo__;
        try
        {
            SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
            
            __context__.SourceCodeLine = 1122;
            if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( COMMMODE  == "Serial") )) ) 
                { 
                __context__.SourceCodeLine = 1124;
                if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( UVC_RIGHT  .Value == 1 ) )) ) 
                    {
                    __context__.SourceCodeLine = 1125;
                    SENDSTORECOMMAND (  __context__ , "PAN 1\x0D\x0A") ; 
                    }
                
                else 
                    {
                    __context__.SourceCodeLine = 1127;
                    SENDSTORECOMMAND (  __context__ , "PAN 0\x0D\x0A") ; 
                    }
                
                } 
            
            else 
                { 
                __context__.SourceCodeLine = 1131;
                if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( UVC_RIGHT  .Value == 1 ) )) ) 
                    {
                    __context__.SourceCodeLine = 1132;
                    SENDSTORECOMMAND (  __context__ , "pan?pan=1") ; 
                    }
                
                else 
                    {
                    __context__.SourceCodeLine = 1134;
                    SENDSTORECOMMAND (  __context__ , "pan?pan=0") ; 
                    }
                
                }
            
        }
        catch(Exception e) { ObjectCatchHandler(e); }
        finally { ObjectFinallyHandler( __SignalEventArg__ ); }
        return this;
        
    }
    
/// <summary>
/// Press sends tilt 1 and release sends tilt 0.
/// </summary>
object UVC_UP_OnChange_11 ( Object __EventInfo__ )
    {
        SignalEventArgs __SignalEventArg__ = (SignalEventArgs)__EventInfo__;
        try
        {
            SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
            
            __context__.SourceCodeLine = 1139;
            if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( COMMMODE  == "Serial") )) ) 
                { 
                __context__.SourceCodeLine = 1141;
                if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( UVC_UP  .Value == 1 ) )) ) 
                    {
                    __context__.SourceCodeLine = 1142;
                    SENDSTORECOMMAND (  __context__ , "TILT 1\x0D\x0A") ; 
                    }
                
                else 
                    {
                    __context__.SourceCodeLine = 1144;
                    SENDSTORECOMMAND (  __context__ , "TILT 0\x0D\x0A") ; 
                    }
                
                } 
            
            else 
                { 
                __context__.SourceCodeLine = 1148;
                if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( UVC_UP  .Value == 1 ) )) ) 
                    {
                    __context__.SourceCodeLine = 1149;
                    SENDSTORECOMMAND (  __context__ , "tilt?tilt=1") ; 
                    }
                
                else 
                    {
                    __context__.SourceCodeLine = 1151;
                    SENDSTORECOMMAND (  __context__ , "tilt?tilt=0") ; 
                    }
                
                }
            
        }
        catch(Exception e) { ObjectCatchHandler(e); }
        finally { ObjectFinallyHandler( __SignalEventArg__ ); }
        return this;
        
    }
    
/// <summary>
/// Press sends tilt -1 and release sends tilt 0, mirroring the up input.
/// </summary>
object UVC_DOWN_OnChange_12 ( Object __EventInfo__ )
    {
        SignalEventArgs __SignalEventArg__ = (SignalEventArgs)__EventInfo__;
        try
        {
            SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
            
            __context__.SourceCodeLine = 1156;
            if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( COMMMODE  == "Serial") )) ) 
                { 
                __context__.SourceCodeLine = 1158;
                if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( UVC_DOWN  .Value == 1 ) )) ) 
                    {
                    __context__.SourceCodeLine = 1159;
                    SENDSTORECOMMAND (  __context__ , "TILT -1\x0D\x0A") ; 
                    }
                
                else 
                    {
                    __context__.SourceCodeLine = 1161;
                    SENDSTORECOMMAND (  __context__ , "TILT 0\x0D\x0A") ; 
                    }
                
                } 
            
            else 
                { 
                __context__.SourceCodeLine = 1165;
                if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( UVC_DOWN  .Value == 1 ) )) ) 
                    {
                    __context__.SourceCodeLine = 1166;
                    SENDSTORECOMMAND (  __context__ , "tilt?tilt=-1") ; 
                    }
                
                else 
                    {
                    __context__.SourceCodeLine = 1168;
                    SENDSTORECOMMAND (  __context__ , "tilt?tilt=0") ; 
                    }
                
                }
            
        }
        catch(Exception e) { ObjectCatchHandler(e); }
        finally { ObjectFinallyHandler( __SignalEventArg__ ); }
        return this;
        
    }
    
/// <summary>
/// Press sends zoom 1 and release sends zoom 0.
/// </summary>
object UVC_ZOOM_IN_OnChange_13 ( Object __EventInfo__ )
    {
        SignalEventArgs __SignalEventArg__ = (SignalEventArgs)__EventInfo__;
        try
        {
            SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
            
            __context__.SourceCodeLine = 1173;
            if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( COMMMODE  == "Serial") )) ) 
                { 
                __context__.SourceCodeLine = 1175;
                if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( UVC_ZOOM_IN  .Value == 1 ) )) ) 
                    {
                    __context__.SourceCodeLine = 1176;
                    SENDSTORECOMMAND (  __context__ , "ZOOM 1\x0D\x0A") ; 
                    }
                
                else 
                    {
                    __context__.SourceCodeLine = 1178;
                    SENDSTORECOMMAND (  __context__ , "ZOOM 0\x0D\x0A") ; 
                    }
                
                } 
            
            else 
                { 
                __context__.SourceCodeLine = 1182;
                if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( UVC_ZOOM_IN  .Value == 1 ) )) ) 
                    {
                    __context__.SourceCodeLine = 1183;
                    SENDSTORECOMMAND (  __context__ , "zoom?zoom=1") ; 
                    }
                
                else 
                    {
                    __context__.SourceCodeLine = 1185;
                    SENDSTORECOMMAND (  __context__ , "zoom?zoom=0") ; 
                    }
                
                }
            
        }
        catch(Exception e) { ObjectCatchHandler(e); }
        finally { ObjectFinallyHandler( __SignalEventArg__ ); }
        return this;
        
    }
    
/// <summary>
/// Press sends zoom -1 and release sends zoom 0, mirroring zoom in.
/// </summary>
object UVC_ZOOM_OUT_OnChange_14 ( Object __EventInfo__ )
    {
        SignalEventArgs __SignalEventArg__ = (SignalEventArgs)__EventInfo__;
        try
        {
            SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
            
            __context__.SourceCodeLine = 1190;
            if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( COMMMODE  == "Serial") )) ) 
                { 
                __context__.SourceCodeLine = 1192;
                if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( UVC_ZOOM_OUT  .Value == 1 ) )) ) 
                    {
                    __context__.SourceCodeLine = 1193;
                    SENDSTORECOMMAND (  __context__ , "ZOOM -1\x0D\x0A") ; 
                    }
                
                else 
                    {
                    __context__.SourceCodeLine = 1195;
                    SENDSTORECOMMAND (  __context__ , "ZOOM 0\x0D\x0A") ; 
                    }
                
                } 
            
            else 
                { 
                __context__.SourceCodeLine = 1199;
                if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( UVC_ZOOM_OUT  .Value == 1 ) )) ) 
                    {
                    __context__.SourceCodeLine = 1200;
                    SENDSTORECOMMAND (  __context__ , "zoom?zoom=-1") ; 
                    }
                
                else 
                    {
                    __context__.SourceCodeLine = 1202;
                    SENDSTORECOMMAND (  __context__ , "zoom?zoom=0") ; 
                    }
                
                }
            
        }
        catch(Exception e) { ObjectCatchHandler(e); }
        finally { ObjectFinallyHandler( __SignalEventArg__ ); }
        return this;
        
    }
    
/// <summary>
/// Acts only when COMMMODE is exactly IP. The reply is read by the getAccessToken branch of
/// STATUSPARSERHTTP, which stores APITOKEN.
/// </summary>
object GET_API_TOKEN_OnPush_15 ( Object __EventInfo__ )
    {
        SignalEventArgs __SignalEventArg__ = (SignalEventArgs)__EventInfo__;
        try
        {
            SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
            
            __context__.SourceCodeLine = 1207;
            if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( COMMMODE  == "IP") )) ) 
                {
                __context__.SourceCodeLine = 1209;
                SENDSTORECOMMAND (  __context__ , "getAccessToken") ; 
                }
            
        }
        catch(Exception e) { ObjectCatchHandler(e); }
        finally { ObjectFinallyHandler( __SignalEventArg__ ); }
        return this;
        
    }
    
/// <summary>
/// Acts only in IP mode and is sent as a POST. A success reply to it is handled by the set and rstr
/// test only if its text contains set; otherwise it just frees the sender.
/// </summary>
object GENERATE_NEW_API_TOKEN_OnPush_16 ( Object __EventInfo__ )
    {
        SignalEventArgs __SignalEventArg__ = (SignalEventArgs)__EventInfo__;
        try
        {
            SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
            
            __context__.SourceCodeLine = 1215;
            if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( COMMMODE  == "IP") )) ) 
                {
                __context__.SourceCodeLine = 1217;
                SENDSTORECOMMAND (  __context__ , "generateAccessToken") ; 
                }
            
        }
        catch(Exception e) { ObjectCatchHandler(e); }
        finally { ObjectFinallyHandler( __SignalEventArg__ ); }
        return this;
        
    }
    
/// <summary>
/// Called by the HTTPS client for each response or response chunk, and attached only in IP mode.
/// </summary>
public void SIMPLHTTPSCLIENTRESPONSEHANDLER ( ushort STATUSCODE, Crestron.SimplSharp.SimplSharpString RESPONSEURL, Crestron.SimplSharp.SimplSharpString MESSAGEBODY, int CONTENTLENGTH )
    { 
    try
    {
    SplusExecutionContext __context__ = SplusSimplSharpDelegateThreadStartCode();
    
    __context__.SourceCodeLine = 1225;
    // Cancelled on every call, even for a partial body, so a long body split across calls is not
    // cut short by the 2 s timeout.
    CancelWait ( "WTIMEOUT" ) ; 
    __context__.SourceCodeLine = 1226;
    // Any answer, whatever its status code, counts as a live link.
    IPCONECTED_FB  .Value = (ushort) ( 1 ) ; 
    __context__.SourceCodeLine = 1242;
    // CONTENTLENGTH is cut to its low 16 bits to fit the parser's ushort. For example, 70000
    // becomes 4464.
    STATUSPARSERHTTP (  __context__ , STATUSCODE,  (CrestronString)MESSAGEBODY .ToString() , (ushort)( Functions.LowWord( ((uint)( CONTENTLENGTH )) ) )) ; 
    
    
    }
    finally { ObjectFinallyHandler(); }
    
    }
    
/// <summary>
/// Start-up sequence. In IP mode the response handler, base URL and Basic credentials are prepared
/// first. Then, in every mode, the sender is marked free, polling is allowed, both ring positions
/// are set to 1 (an empty ring) and the first poll is started.
/// </summary>
public override object FunctionMain (  object __obj__ )
    { 
    try
    {
    SplusExecutionContext __context__ = SplusFunctionMainStartCode();
    
    __context__.SourceCodeLine = 1250;
    WaitForInitializationComplete ( ) ; 
    __context__.SourceCodeLine = 1252;
    // Only the exact value IP prepares the web client. The senders treat any value other than
    // Serial as web.
    if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( COMMMODE  == "IP") )) ) 
        { 
        __context__.SourceCodeLine = 1254;
        // Without this delegate, web replies would never reach STATUSPARSERHTTP, and every web
        // command would end in the reply timeout.
        OBJ  .SimplHttpsClientResponse = SIMPLHTTPSCLIENTRESPONSEHANDLER ; 
        __context__.SourceCodeLine = 1255;
        _URL  .UpdateValue ( "HTTPS://" + IP  + "/api/v1/"  ) ; 
        __context__.SourceCodeLine = 1256;
        RESPONSE_CONTENT  .UpdateValue ( ""  ) ; 
        __context__.SourceCodeLine = 1257;
        // STEMP slot 1 is only used here as scratch to hold user:pass for encoding.
        STEMP [ 1 ]  .UpdateValue ( USER + ":" + PASS  ) ; 
        __context__.SourceCodeLine = 1258;
        // The Basic scheme prefix plus the Base64 of user:pass. This is the standard HTTP Basic
        // authorization value and is used by both token commands.
        BASICAUTH  .UpdateValue ( "Basic " + UserModule_BASE64LIB.UserModuleClass_BASE64LIB.BASE64_ENCODE( __context__ , this , STEMP[ 1 ] )  ) ; 
        } 
    
    __context__.SourceCodeLine = 1262;
    // The sender starts free, so the first poll's request is sent rather than queued.
    IREADY = (ushort) ( 1 ) ; 
    __context__.SourceCodeLine = 1263;
    READYTOPOLL = (ushort) ( 1 ) ; 
    __context__.SourceCodeLine = 1264;
    // Both positions start at 1, the first ring slot, which makes the ring empty. Slot 0 is never
    // used.
    INEXTSEND = (ushort) ( 1 ) ; 
    __context__.SourceCodeLine = 1265;
    INEXTSTORE = (ushort) ( 1 ) ; 
    __context__.SourceCodeLine = 1266;
    // Clears every slot, including slot 0.
    Functions.SetArray( SQUEUE , "" ) ; 
    __context__.SourceCodeLine = 1267;
    Functions.SetArray( SAUDIO_NAME , "" ) ; 
    __context__.SourceCodeLine = 1269;
    // READYTOPOLL was set just above, so this first poll always goes out.
    POLLING (  __context__  ) ; 
    
    
    }
    
    catch(Exception e) { ObjectCatchHandler(e); }
    finally { ObjectFinallyHandler( ); }
    return __obj__; }
    
/// <summary>
/// Allocates every string with its maximum length, creates the signals and parameters under their
/// join numbers, binds the wait delegates and attaches the event handlers. Arrays have one more
/// element than they use, because indexing starts at 1.
/// </summary>
public override void LogosSplusInitialize()
    {
        SocketInfo __socketinfo__ = new SocketInfo( 1, this );
        InitialParametersClass.ResolveHostName = __socketinfo__.ResolveHostName;
        _SplusNVRAM = new SplusNVRAM( this );
        
        LASTCOMMAND  = new CrestronString( CrestronStringEncoding.eEncodingASCII, 10, this );
        SLINES  = new CrestronString( CrestronStringEncoding.eEncodingASCII, 500, this );
        STEMPSEND  = new CrestronString( CrestronStringEncoding.eEncodingASCII, 500, this );
        STEMPCOMMAND  = new CrestronString( CrestronStringEncoding.eEncodingASCII, 500, this );
        MCOMMAND  = new CrestronString( CrestronStringEncoding.eEncodingASCII, 500, this );
        _URL  = new CrestronString( CrestronStringEncoding.eEncodingASCII, 255, this );
        // 2048 characters leave room for the Bearer prefix plus a token of up to 1031 characters,
        // APITOKEN's own capacity.
        _HEADERS  = new CrestronString( CrestronStringEncoding.eEncodingASCII, 2048, this );
        _CONTENT  = new CrestronString( CrestronStringEncoding.eEncodingASCII, 4096, this );
        RESPONSE_CONTENT  = new CrestronString( CrestronStringEncoding.eEncodingASCII, 4096, this );
        BASICAUTH  = new CrestronString( CrestronStringEncoding.eEncodingASCII, 700, this );
        APITOKEN  = new CrestronString( CrestronStringEncoding.eEncodingASCII, 1031, this );
        // Four elements give name slots 1..3. Slot 0 is allocated but never written by the
        // parsers.
        SAUDIO_NAME  = new CrestronString[ 4 ];
        for( uint i = 0; i < 4; i++ )
            SAUDIO_NAME [i] = new CrestronString( CrestronStringEncoding.eEncodingASCII, 25, this );
        SSOURCE_RES  = new CrestronString[ 5 ];
        for( uint i = 0; i < 5; i++ )
            SSOURCE_RES [i] = new CrestronString( CrestronStringEncoding.eEncodingASCII, 50, this );
        STEMP  = new CrestronString[ 5 ];
        for( uint i = 0; i < 5; i++ )
            STEMP [i] = new CrestronString( CrestronStringEncoding.eEncodingASCII, 500, this );
        // 21 elements give ring slots 1..20, matching the wrap tests on INEXTSEND and INEXTSTORE
        // above 20.
        SQUEUE  = new CrestronString[ 21 ];
        for( uint i = 0; i < 21; i++ )
            SQUEUE [i] = new CrestronString( CrestronStringEncoding.eEncodingASCII, 255, this );
        // Eight elements give token slots 1..7, matching GENERALINFO and the seven outputs fed
        // from it.
        INFOTOKEN  = new CrestronString[ 8 ];
        for( uint i = 0; i < 8; i++ )
            INFOTOKEN [i] = new CrestronString( CrestronStringEncoding.eEncodingASCII, 20, this );
        ETHERNETTOKEN  = new CrestronString[ 6 ];
        for( uint i = 0; i < 6; i++ )
            ETHERNETTOKEN [i] = new CrestronString( CrestronStringEncoding.eEncodingASCII, 30, this );
        AUDIOTOKEN  = new CrestronString[ 4 ];
        for( uint i = 0; i < 4; i++ )
            AUDIOTOKEN [i] = new CrestronString( CrestronStringEncoding.eEncodingASCII, 15, this );
        VIDEOTOKEN  = new CrestronString[ 8 ];
        for( uint i = 0; i < 8; i++ )
            VIDEOTOKEN [i] = new CrestronString( CrestronStringEncoding.eEncodingASCII, 15, this );
        VIDEO1INFO  = new CrestronString[ 8 ];
        for( uint i = 0; i < 8; i++ )
            VIDEO1INFO [i] = new CrestronString( CrestronStringEncoding.eEncodingASCII, 50, this );
        VIDEO2INFO  = new CrestronString[ 8 ];
        for( uint i = 0; i < 8; i++ )
            VIDEO2INFO [i] = new CrestronString( CrestronStringEncoding.eEncodingASCII, 50, this );
        VIDEO3INFO  = new CrestronString[ 8 ];
        for( uint i = 0; i < 8; i++ )
            VIDEO3INFO [i] = new CrestronString( CrestronStringEncoding.eEncodingASCII, 50, this );
        VIDEO4INFO  = new CrestronString[ 8 ];
        for( uint i = 0; i < 8; i++ )
            VIDEO4INFO [i] = new CrestronString( CrestronStringEncoding.eEncodingASCII, 50, this );
        AUDIO1INFO  = new CrestronString[ 4 ];
        for( uint i = 0; i < 4; i++ )
            AUDIO1INFO [i] = new CrestronString( CrestronStringEncoding.eEncodingASCII, 25, this );
        AUDIO2INFO  = new CrestronString[ 4 ];
        for( uint i = 0; i < 4; i++ )
            AUDIO2INFO [i] = new CrestronString( CrestronStringEncoding.eEncodingASCII, 25, this );
        AUDIO3INFO  = new CrestronString[ 4 ];
        for( uint i = 0; i < 4; i++ )
            AUDIO3INFO [i] = new CrestronString( CrestronStringEncoding.eEncodingASCII, 25, this );
        GENERALINFO  = new CrestronString[ 8 ];
        for( uint i = 0; i < 8; i++ )
            GENERALINFO [i] = new CrestronString( CrestronStringEncoding.eEncodingASCII, 25, this );
        NETWORKINFO  = new CrestronString[ 6 ];
        for( uint i = 0; i < 6; i++ )
            NETWORKINFO [i] = new CrestronString( CrestronStringEncoding.eEncodingASCII, 17, this );
            
        UVC_LEFT = new DigitalInput( UVC_LEFT__DigitalInput__, this );
        m_DigitalInputList.Add( UVC_LEFT__DigitalInput__, UVC_LEFT );
        
        UVC_RIGHT = new DigitalInput( UVC_RIGHT__DigitalInput__, this );
        m_DigitalInputList.Add( UVC_RIGHT__DigitalInput__, UVC_RIGHT );
        
        UVC_UP = new DigitalInput( UVC_UP__DigitalInput__, this );
        m_DigitalInputList.Add( UVC_UP__DigitalInput__, UVC_UP );
        
        UVC_DOWN = new DigitalInput( UVC_DOWN__DigitalInput__, this );
        m_DigitalInputList.Add( UVC_DOWN__DigitalInput__, UVC_DOWN );
        
        UVC_ZOOM_IN = new DigitalInput( UVC_ZOOM_IN__DigitalInput__, this );
        m_DigitalInputList.Add( UVC_ZOOM_IN__DigitalInput__, UVC_ZOOM_IN );
        
        UVC_ZOOM_OUT = new DigitalInput( UVC_ZOOM_OUT__DigitalInput__, this );
        m_DigitalInputList.Add( UVC_ZOOM_OUT__DigitalInput__, UVC_ZOOM_OUT );
        
        GETIP = new DigitalInput( GETIP__DigitalInput__, this );
        m_DigitalInputList.Add( GETIP__DigitalInput__, GETIP );
        
        REBOOTDEVICE = new DigitalInput( REBOOTDEVICE__DigitalInput__, this );
        m_DigitalInputList.Add( REBOOTDEVICE__DigitalInput__, REBOOTDEVICE );
        
        FACTORYDEFAULT = new DigitalInput( FACTORYDEFAULT__DigitalInput__, this );
        m_DigitalInputList.Add( FACTORYDEFAULT__DigitalInput__, FACTORYDEFAULT );
        
        GET_API_TOKEN = new DigitalInput( GET_API_TOKEN__DigitalInput__, this );
        m_DigitalInputList.Add( GET_API_TOKEN__DigitalInput__, GET_API_TOKEN );
        
        GENERATE_NEW_API_TOKEN = new DigitalInput( GENERATE_NEW_API_TOKEN__DigitalInput__, this );
        m_DigitalInputList.Add( GENERATE_NEW_API_TOKEN__DigitalInput__, GENERATE_NEW_API_TOKEN );
        
        POLL = new DigitalInput( POLL__DigitalInput__, this );
        m_DigitalInputList.Add( POLL__DigitalInput__, POLL );
        
        DEBUG = new DigitalInput( DEBUG__DigitalInput__, this );
        m_DigitalInputList.Add( DEBUG__DigitalInput__, DEBUG );
        
        // Four elements indexed from 1.
        VIDEO_INPUT_SELECT = new InOutArray<DigitalInput>( 4, this );
        for( uint i = 0; i < 4; i++ )
        {
            // Element i+1 is created with join 13+i and the group's base join 13, so element 1 is
            // join 13 and element 4 is join 16.
            VIDEO_INPUT_SELECT[i+1] = new DigitalInput( VIDEO_INPUT_SELECT__DigitalInput__ + i, VIDEO_INPUT_SELECT__DigitalInput__, this );
            m_DigitalInputList.Add( VIDEO_INPUT_SELECT__DigitalInput__ + i, VIDEO_INPUT_SELECT[i+1] );
        }
        
        IPCONECTED_FB = new DigitalOutput( IPCONECTED_FB__DigitalOutput__, this );
        m_DigitalOutputList.Add( IPCONECTED_FB__DigitalOutput__, IPCONECTED_FB );
        
        AUDIO_INPUT_SELECT = new AnalogInput( AUDIO_INPUT_SELECT__AnalogSerialInput__, this );
        m_AnalogInputList.Add( AUDIO_INPUT_SELECT__AnalogSerialInput__, AUDIO_INPUT_SELECT );
        
        AUDIO_SWITCHING_MODE = new AnalogInput( AUDIO_SWITCHING_MODE__AnalogSerialInput__, this );
        m_AnalogInputList.Add( AUDIO_SWITCHING_MODE__AnalogSerialInput__, AUDIO_SWITCHING_MODE );
        
        VIDEO_SWITCHING_MODE = new AnalogInput( VIDEO_SWITCHING_MODE__AnalogSerialInput__, this );
        m_AnalogInputList.Add( VIDEO_SWITCHING_MODE__AnalogSerialInput__, VIDEO_SWITCHING_MODE );
        
        HDMI_OUT_RESOLUTION = new AnalogInput( HDMI_OUT_RESOLUTION__AnalogSerialInput__, this );
        m_AnalogInputList.Add( HDMI_OUT_RESOLUTION__AnalogSerialInput__, HDMI_OUT_RESOLUTION );
        
        VIDEO_INPUT_SOURCE_FB = new AnalogOutput( VIDEO_INPUT_SOURCE_FB__AnalogSerialOutput__, this );
        m_AnalogOutputList.Add( VIDEO_INPUT_SOURCE_FB__AnalogSerialOutput__, VIDEO_INPUT_SOURCE_FB );
        
        AUDIO_INPUT_SOURCE_FB = new AnalogOutput( AUDIO_INPUT_SOURCE_FB__AnalogSerialOutput__, this );
        m_AnalogOutputList.Add( AUDIO_INPUT_SOURCE_FB__AnalogSerialOutput__, AUDIO_INPUT_SOURCE_FB );
        
        VIDEO_SWITCHING_MODE_FB = new StringOutput( VIDEO_SWITCHING_MODE_FB__AnalogSerialOutput__, this );
        m_StringOutputList.Add( VIDEO_SWITCHING_MODE_FB__AnalogSerialOutput__, VIDEO_SWITCHING_MODE_FB );
        
        AUDIO_SWITCHING_MODE_FB = new StringOutput( AUDIO_SWITCHING_MODE_FB__AnalogSerialOutput__, this );
        m_StringOutputList.Add( AUDIO_SWITCHING_MODE_FB__AnalogSerialOutput__, AUDIO_SWITCHING_MODE_FB );
        
        HDMI_OUT_RESOLUTION_FB = new StringOutput( HDMI_OUT_RESOLUTION_FB__AnalogSerialOutput__, this );
        m_StringOutputList.Add( HDMI_OUT_RESOLUTION_FB__AnalogSerialOutput__, HDMI_OUT_RESOLUTION_FB );
        
        USB_RESOLUTION_FB = new StringOutput( USB_RESOLUTION_FB__AnalogSerialOutput__, this );
        m_StringOutputList.Add( USB_RESOLUTION_FB__AnalogSerialOutput__, USB_RESOLUTION_FB );
        
        INPUT1_RES = new StringOutput( INPUT1_RES__AnalogSerialOutput__, this );
        m_StringOutputList.Add( INPUT1_RES__AnalogSerialOutput__, INPUT1_RES );
        
        INPUT2_RES = new StringOutput( INPUT2_RES__AnalogSerialOutput__, this );
        m_StringOutputList.Add( INPUT2_RES__AnalogSerialOutput__, INPUT2_RES );
        
        INPUT3_RES = new StringOutput( INPUT3_RES__AnalogSerialOutput__, this );
        m_StringOutputList.Add( INPUT3_RES__AnalogSerialOutput__, INPUT3_RES );
        
        INPUT4_RES = new StringOutput( INPUT4_RES__AnalogSerialOutput__, this );
        m_StringOutputList.Add( INPUT4_RES__AnalogSerialOutput__, INPUT4_RES );
        
        FIRMV = new StringOutput( FIRMV__AnalogSerialOutput__, this );
        m_StringOutputList.Add( FIRMV__AnalogSerialOutput__, FIRMV );
        
        BOARDV = new StringOutput( BOARDV__AnalogSerialOutput__, this );
        m_StringOutputList.Add( BOARDV__AnalogSerialOutput__, BOARDV );
        
        TEMP_C = new StringOutput( TEMP_C__AnalogSerialOutput__, this );
        m_StringOutputList.Add( TEMP_C__AnalogSerialOutput__, TEMP_C );
        
        DEVICE_IP = new StringOutput( DEVICE_IP__AnalogSerialOutput__, this );
        m_StringOutputList.Add( DEVICE_IP__AnalogSerialOutput__, DEVICE_IP );
        
        DEVICE_MAC = new StringOutput( DEVICE_MAC__AnalogSerialOutput__, this );
        m_StringOutputList.Add( DEVICE_MAC__AnalogSerialOutput__, DEVICE_MAC );
        
        TX__DOLLAR__ = new StringOutput( TX__DOLLAR____AnalogSerialOutput__, this );
        m_StringOutputList.Add( TX__DOLLAR____AnalogSerialOutput__, TX__DOLLAR__ );
        
        // Receive buffer of 65534 characters, emptied line by line by the change handler.
        RX__DOLLAR__ = new BufferInput( RX__DOLLAR____AnalogSerialInput__, 65534, this );
        m_StringInputList.Add( RX__DOLLAR____AnalogSerialInput__, RX__DOLLAR__ );
        
        COMMMODE = new StringParameter( COMMMODE__Parameter__, this );
        m_ParameterList.Add( COMMMODE__Parameter__, COMMMODE );
        
        IP = new StringParameter( IP__Parameter__, this );
        m_ParameterList.Add( IP__Parameter__, IP );
        
        USER = new StringParameter( USER__Parameter__, this );
        m_ParameterList.Add( USER__Parameter__, USER );
        
        PASS = new StringParameter( PASS__Parameter__, this );
        m_ParameterList.Add( PASS__Parameter__, PASS );
        
        
        // Each wait delegate is bound to its handler method here, before any CreateWait call can
        // use it.
        POLLDELAY_Callback = new WaitFunction( POLLDELAY_CallbackFn );
        WTIMEOUT_Callback = new WaitFunction( WTIMEOUT_CallbackFn );
        __SPLS_TMPVAR__WAITLABEL_1___Callback = new WaitFunction( __SPLS_TMPVAR__WAITLABEL_1___CallbackFn );
        
        // Serial data wakes the line parser whenever RX$ changes.
        RX__DOLLAR__.OnSerialChange.Add( new InputChangeHandlerWrapper( RX__DOLLAR___OnChange_0, false ) );
        // One handler serves all four video select elements and reads the element index from the
        // event.
        for( uint i = 0; i < 4; i++ )
            VIDEO_INPUT_SELECT[i+1].OnDigitalPush.Add( new InputChangeHandlerWrapper( VIDEO_INPUT_SELECT_OnPush_1, false ) );
            
        AUDIO_INPUT_SELECT.OnAnalogChange.Add( new InputChangeHandlerWrapper( AUDIO_INPUT_SELECT_OnChange_2, false ) );
        VIDEO_SWITCHING_MODE.OnAnalogChange.Add( new InputChangeHandlerWrapper( VIDEO_SWITCHING_MODE_OnChange_3, false ) );
        AUDIO_SWITCHING_MODE.OnAnalogChange.Add( new InputChangeHandlerWrapper( AUDIO_SWITCHING_MODE_OnChange_4, false ) );
        HDMI_OUT_RESOLUTION.OnAnalogChange.Add( new InputChangeHandlerWrapper( HDMI_OUT_RESOLUTION_OnChange_5, false ) );
        POLL.OnDigitalPush.Add( new InputChangeHandlerWrapper( POLL_OnPush_6, false ) );
        REBOOTDEVICE.OnDigitalPush.Add( new InputChangeHandlerWrapper( REBOOTDEVICE_OnPush_7, false ) );
        FACTORYDEFAULT.OnDigitalPush.Add( new InputChangeHandlerWrapper( FACTORYDEFAULT_OnPush_8, false ) );
        // The six camera inputs use OnDigitalChange, so both press and release send a command. The
        // other digital inputs use OnDigitalPush and act on press only.
        UVC_LEFT.OnDigitalChange.Add( new InputChangeHandlerWrapper( UVC_LEFT_OnChange_9, false ) );
        UVC_RIGHT.OnDigitalChange.Add( new InputChangeHandlerWrapper( UVC_RIGHT_OnChange_10, false ) );
        UVC_UP.OnDigitalChange.Add( new InputChangeHandlerWrapper( UVC_UP_OnChange_11, false ) );
        UVC_DOWN.OnDigitalChange.Add( new InputChangeHandlerWrapper( UVC_DOWN_OnChange_12, false ) );
        UVC_ZOOM_IN.OnDigitalChange.Add( new InputChangeHandlerWrapper( UVC_ZOOM_IN_OnChange_13, false ) );
        UVC_ZOOM_OUT.OnDigitalChange.Add( new InputChangeHandlerWrapper( UVC_ZOOM_OUT_OnChange_14, false ) );
        GET_API_TOKEN.OnDigitalPush.Add( new InputChangeHandlerWrapper( GET_API_TOKEN_OnPush_15, false ) );
        GENERATE_NEW_API_TOKEN.OnDigitalPush.Add( new InputChangeHandlerWrapper( GENERATE_NEW_API_TOKEN_OnPush_16, false ) );
        
        // SplusNVRAM declares no fields, so the list built here holds nothing to keep across
        // restarts.
        _SplusNVRAM.PopulateCustomAttributeList( true );
        
        NVRAM = _SplusNVRAM;
    }
    
    /// <summary>
    /// Creates the HTTPS client. FunctionMain attaches its response handler in IP mode.
    /// </summary>
    public override void LogosSimplSharpInitialize()
    {
        OBJ  = new HttpsUtility.Symbols.SimplHttpsClient();
        
    }
    
    /// <summary>
    /// Passes the instance name, reference ID and string encoding to SplusObject. All setup happens
    /// in the initialize methods.
    /// </summary>
    public UserModuleClass_TELSALIN ( string InstanceName, string ReferenceID, CrestronStringEncoding nEncodingType ) : base( InstanceName, ReferenceID, nEncodingType ) {}
    /// <summary>
    /// Returns 1 for null and 0 for any other object, the integer truth form used by S+ code.
    /// </summary>
    public int IsNull( object obj ){ return (obj == null) ? 1 : 0; }
    
    
    /// <summary>
    /// Non-volatile storage class with no fields, so nothing in this module is stored there.
    /// </summary>
    [SplusStructAttribute(-1, true, false)]
    public class SplusNVRAM : SplusStructureBase
    {
    
        public SplusNVRAM( SplusObject __caller__ ) : base( __caller__ ) {}
        
        
        
        
    }
    
    /// <summary>
    /// Wraps CEvent so that Reset, Set and Wait return 1 or 0 instead of bool. Wait takes a timeout
    /// in milliseconds.
    /// </summary>
    public class __CEvent__ : CEvent
    {
        public __CEvent__() {}
        public void Close() { base.Close(); }
        public int Reset() { return base.Reset() ? 1 : 0; }
        public int Set() { return base.Set() ? 1 : 0; }
        public int Wait( int timeOutInMs ) { return base.Wait( timeOutInMs ) ? 1 : 0; }
    }
    /// <summary>
    /// Wraps CMutex so that WaitForMutex returns 1 or 0 instead of bool.
    /// </summary>
    public class __CMutex__ : CMutex
    {
        public __CMutex__() {}
        public void Close() { base.Close(); }
        public void ReleaseMutex() { base.ReleaseMutex(); }
        public int WaitForMutex() { return base.WaitForMutex() ? 1 : 0; }
    }
}
}
