/*
 * Turns the given text into standard padded base64, taking each character as its single Latin-1
 * byte.
 */
using System;
using Crestron.SimplSharp;
using Crestron.Logos.SplusObjects;
using Crestron.Logos.SplusLibrary;

namespace UserModule_BASE64LIB
{
    public class UserModuleClass_BASE64LIB
    {
        
    /// <summary>
    /// Standard padded base64 of the text, one byte per character.
    /// </summary>
    public static CrestronString BASE64_ENCODE (  SplusExecutionContext __context__, SplusObject __caller__, CrestronString TEXT )
    { 
    CrestronString ENCODED;
    // Holds at most 1000 characters: up to 750 input bytes encode whole (750 bytes give 1000
    // characters), and longer results are cut.
    ENCODED  = new CrestronString( CrestronStringEncoding.eEncodingASCII, 1000, __caller__ );
    
    
    __context__.SourceCodeLine = 10;
    ENCODED  .UpdateValue ( Convert.ToBase64String ( System.Text.Encoding.Latin1.GetBytes ( TEXT .ToString() ) )  ) ; 
    __context__.SourceCodeLine = 11;
    return ( ENCODED ) ; 
    
    }
    
    }
}
