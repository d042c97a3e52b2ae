/*
 * Declares two COM interop enums for an encryption library. The type identifiers let these
 * embedded copies count as equal to the library's own types, so the numeric values must stay as
 * listed.
 */
namespace XceedEncryptionLib {
    using System.Runtime.InteropServices;
    
    
    [TypeIdentifierAttribute("55a560a7-e3f9-4790-8d22-f3a97009ac8f", "XceedEncryptionLib.EXEEncryptionMode")]
    [GuidAttribute("5D81DF63-98D1-4FDC-AEDF-810E2019108D")]
    public enum EXEEncryptionMode {
        
        emoFreeBlocks = 0,
        
        emoChainedBlocks = 1,
    }
    
    [GuidAttribute("7FAD4F7F-FCBD-4A49-AFDC-60A66F33D305")]
    [TypeIdentifierAttribute("55a560a7-e3f9-4790-8d22-f3a97009ac8f", "XceedEncryptionLib.EXEPaddingMethod")]
    public enum EXEPaddingMethod {
        
        epmFIPS81 = 0,
        
        epmRandom = 1,
        
        epmRFC1423 = 2,
    }
}
