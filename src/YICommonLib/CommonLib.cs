// This Class file is responsible to Parse Main Header Of YIFile Format

using System;
using System.IO;
using System.Text;

using YIGlobalVars;              // For Global Variables                
using SolreDex;
using ElriVo;
using YIWMI;
using JalmeFen;

using System.Windows.Forms;
using System.Collections.Generic;
using System.Security.Cryptography;

namespace YICommonLib
{
    /// <summary>
    /// Reads and writes the header at the start of this program's UTF-16 data files, checks
    /// licences against a licence file, and provides a few string helpers. The header starts with a
    /// fixed block of eight four-digit numbers, then the strings whose lengths they give.
    /// OnWriteFileHeader builds that header from GlobalVars. OnYIFileMainHeaderParser reads it back
    /// into GlobalVars and, when asked, calls OnCheckLicense. OnCheckLicense parses the licence
    /// file's own header with OnYIFileMainHeaderParser, passing no licence check so the two never
    /// loop, and then scans its package records.
    /// </summary>
    class CommonLib
    {
       
        // function to read the Main Header of YIFile Format
        public bool OnYIFileMainHeaderParser( FileStream InFile , bool bCheckEnb , bool bEncBypass ,
                                              bool bLicenseCheck , bool bMacAddrCheck , bool bGetChapterName )
        {
            // Checks clear this flag, but the later MAC match can set it back to true.
            bool bHeaderValid = true;
            Encryption objYIEncrypt = new Encryption();
            // Each method sets up its own Encryption object with the same initialisation, so
            // reading and writing stay symmetric.
            objYIEncrypt.EncryptDataStreamInit("ENCRYPTION_KEY_PLACEHOLDER", 5);
            objYIEncrypt.b_BypassEncr = bEncBypass;

            int iCompanyNameLen=0, iSoftwareNameLen=0, iDataBaseVersion =0, iSoftwareKeyLen =0 , iSignatureLen=0;
            int iChapterNameLen=0, iMacAddressLen=0 , iUserLen =0;
            
            byte[] aChapterBuf;
            string sLocalString;
            string sHdrValSrt;
          
            // The caller must have moved the stream past the two-byte mark. OnWriteFileHeader
            // writes eight "dddd " groups, which is 40 characters; at two bytes each that is the
            // 80 bytes read here.
            sHdrValSrt = objYIEncrypt.FileReadString(InFile , 80);
            string sHdrValSrt1 = sHdrValSrt.Replace('\0', ' ');
            string[] ArrayHdrValSrt ;

            char[] cArr = { ' ' };
            // Splitting on single spaces keeps empty entries, so padding nulls turned into spaces
            // only add tokens after the eighth. Only the first eight are used.
            ArrayHdrValSrt = sHdrValSrt1.Split(cArr);

            if(ArrayHdrValSrt.Length < 8 )
                return false;

            // A token that is not a number makes Convert throw. This method has no catch for it.
            iCompanyNameLen  = Convert.ToInt32(ArrayHdrValSrt[0]);
            iSoftwareNameLen = Convert.ToInt32(ArrayHdrValSrt[1]);
            // This slot holds a version number, not a length, so no string is read for it below.
            iDataBaseVersion = Convert.ToInt32(ArrayHdrValSrt[2]);
            iSoftwareKeyLen  = Convert.ToInt32(ArrayHdrValSrt[3]);
            iSignatureLen    = Convert.ToInt32(ArrayHdrValSrt[4]);
            iChapterNameLen  = Convert.ToInt32(ArrayHdrValSrt[5]); 
            iMacAddressLen   = Convert.ToInt32(ArrayHdrValSrt[6]);
            iUserLen         = Convert.ToInt32(ArrayHdrValSrt[7]);

            // An oversized length only marks the header invalid, and reading goes on. The
            // chapter-name length is left out of this cap.
            if( iCompanyNameLen > 1000 || iSoftwareNameLen > 1000 || iSoftwareKeyLen > 1000 ||
                iSignatureLen > 1000 || iMacAddressLen > 1000   || iUserLen > 1000 )
                bHeaderValid = false;

            // Each length is tested on its own against the bytes left, not their sum, so this only
            // rules out single fields that are impossibly long or negative.
            long lRemaining = InFile.Length - InFile.Position;

            if( !IsFieldLenValid(iCompanyNameLen, lRemaining) || !IsFieldLenValid(iSoftwareNameLen, lRemaining) ||
                !IsFieldLenValid(iSoftwareKeyLen, lRemaining) || !IsFieldLenValid(iSignatureLen, lRemaining) ||
                !IsFieldLenValid(iChapterNameLen, lRemaining) || !IsFieldLenValid(iMacAddressLen, lRemaining) ||
                !IsFieldLenValid(iUserLen, lRemaining) )
            {
                // Clearing the mode here means a malformed header can never leave an earlier
                // licence level in place.
                GlobalVars.iSoftwareMode = 0;
                return false;
            }

            // Each string is followed by one separator character, so (len+1)*2 bytes are read and
            // the separator is cut off. For example, a company name of length 7 reads 16 bytes and
            // keeps 7 characters.
            sHdrValSrt = objYIEncrypt.FileReadString(InFile, (iCompanyNameLen+1) *2);
            sHdrValSrt = sHdrValSrt.Substring(0,iCompanyNameLen);

            if ( bCheckEnb && GlobalVars.sCompanyName != sHdrValSrt )
                bHeaderValid = false;

            sHdrValSrt = objYIEncrypt.FileReadString(InFile, (iSoftwareNameLen+1)*2);
            sHdrValSrt = sHdrValSrt.Substring(0,iSoftwareNameLen);

            if ( bCheckEnb && GlobalVars.sSoftwareName != sHdrValSrt )
                bHeaderValid = false;
            
            // The version is only published to GlobalVars on the licence-checking path.
            if( bLicenseCheck )
                GlobalVars.iDataBaseVersion = iDataBaseVersion;
            
            sHdrValSrt = objYIEncrypt.FileReadString(InFile,(iSoftwareKeyLen+1)*2);
            sHdrValSrt = sHdrValSrt.Substring(0,iSoftwareKeyLen);

            if( bLicenseCheck )
            {
                // OnCheckLicense returns 0 when no valid matching licence is found.
                GlobalVars.iSoftwareMode = OnCheckLicense(sHdrValSrt); // 1--prof , 2--Expert , 3--Ultimate
                // This will be true during install ..Activation Time
                if ( GlobalVars.iSoftwareMode == 0 )
                    GlobalVars.iSoftwareMode = GlobalVars.bSoftwareActivation ? 1 : 
                        GlobalVars.iSoftwareMode;

                // With no licence and no activation in progress, the key becomes "Demo", the user
                // is told, and the header fails.
                if ( GlobalVars.iSoftwareMode == 0 )
                {
                    string sTemp = string.Format("License Key -> {0} Not Found ..Opening In Demo Mode",
                                                  sHdrValSrt);
                    MessageBox.Show(sTemp, "License Error ", MessageBoxButtons.OK);
                    GlobalVars.sSoftwareKey = "Demo";
                    bHeaderValid = false;
                }
                else 
                   GlobalVars.sSoftwareKey = sHdrValSrt;

            }

            // The signature is always stored globally, whatever the flags say.
            sHdrValSrt = objYIEncrypt.FileReadString(InFile , (iSignatureLen+1)*2 );
            sHdrValSrt = sHdrValSrt.Substring(0,iSignatureLen);

            GlobalVars.sSoftwareSignature = sHdrValSrt;
           

            // The chapter bytes are read even when names are not wanted, so the stream stays lined
            // up for the MAC field.
            aChapterBuf = objYIEncrypt.FileRead(InFile , (iChapterNameLen+1)*2);
                
            if( bGetChapterName )
            {
                sLocalString = "";

                // The global list is replaced, not appended to. Any earlier chapter names are
                // discarded.
                GlobalVars.ChapterNameCollection = new List<string>();
                string sChapterBuf = Encoding.Unicode.GetString(aChapterBuf);

                // Names end at '$'. Text after the last '$' is dropped, which matches the writer
                // putting '$' after every name. For example, "Intro$Algebra$" gives ["Intro",
                // "Algebra"].
                for ( int li=0;li < iChapterNameLen;li++)
                {
                    if ( sChapterBuf[li] != '$' )
                        sLocalString += sChapterBuf[li];
                    else 
                    {
                        GlobalVars.ChapterNameCollection.Add( sLocalString );
                        sLocalString = "";
                    }
                }
            }

            // This field is only compared when bMacAddrCheck is set.
            sHdrValSrt = objYIEncrypt.FileReadString(InFile,(iMacAddressLen+1)*2);
            sHdrValSrt = sHdrValSrt.Substring(0,iMacAddressLen);

            if( bMacAddrCheck )
            {
                // Means decrypted mac
                if ( GlobalVars.sMacAddress == sHdrValSrt )
                {
                     // A match sets validity back to true even if the company, software or licence
                     // checks failed before.
                     GlobalVars.iMacRefNo = 1;
                     bHeaderValid = true;
                }
                else bHeaderValid = false;

            }

            // The user name is read only to use up its bytes. Its value is not used.
            sHdrValSrt = objYIEncrypt.FileReadString(InFile,(iUserLen+1)*2);
            sHdrValSrt = sHdrValSrt.Substring(0,iUserLen);


            // An invalid header also forces the global mode to 0.
            if( bHeaderValid == false || GlobalVars.iSoftwareMode == 0 )
                    GlobalVars.iSoftwareMode = 0;

            // The stream is left just after the header, ready for the body or, for OnCheckLicense,
            // for the package records.
            return bHeaderValid;
        }

        //  function to check license
        public int OnCheckLicense( string csLicenseName)
        {
            // The save option is reset first, so it stays 0 (not RTF) unless a matching licence is
            // found.
            GlobalVars.iSaveOpt = 0;

            bool bHeaderValid = false;
            bool bLicFound    = false;

            string csLicFile;
            // The level name defaults to "Demo" and the save option to "PDF". Both are replaced by
            // each package record read.
            string csLName="Demo";
            string csUName;
            string csSaveOpt="PDF";
            
            string csPackageInfo;
            string csExpMonth;
            string csExpMon;
            string csExpYear;
            string csValid;
            
            Encryption objYIEncrypt = new Encryption();

            // The licence file must sit in the base directory. If it is missing, the result is 0
            // with no message.
            csLicFile = GlobalVars.sBaseDir + "\\YILicense.lic";

            if ( ! System.IO.File.Exists(csLicFile) )
                return 0;

            try
            {
            using ( FileStream InFile = new FileStream(csLicFile, FileMode.Open, FileAccess.Read))
            {
                objYIEncrypt.EncryptDataStreamInit("ENCRYPTION_KEY_PLACEHOLDER",5);                    
                objYIEncrypt.b_BypassEncr = false;

                byte[] aBuffer = new byte[2];

                // Skips the two-byte Unicode mark that OnWriteFileHeader puts at the start of
                // every file.
                InFile.Read(aBuffer, 0, 2);

                int iExportStart=0,iExportLen =0;
                int iSaveOpt=0,iSaveOptLen=0;
                int iExpMonth=0 ,iExpMonthLen=0;
                int iExpYear=0  ,iExpYearLen=0;

                // Only the MAC check is on. Without it nothing can return the header to valid, so
                // the licence level is used only when the stored machine ID matches.
                bHeaderValid = OnYIFileMainHeaderParser( InFile , false , false , false , true , false ); 

                // The bytes left are cast to int, so the file is assumed to be under 2 GB.
                int iBytesRead = (int) InFile.Length - (int) InFile.Position;

                // A record begins with an 80-byte block of eight numbers. The loop keeps going
                // only while more than 40 bytes remain.
                while(iBytesRead > 40 )
                {
                    csPackageInfo = objYIEncrypt.FileReadString(InFile , 80);

                    string csH1 = csPackageInfo.Replace('\0', ' ');

                    char[] cArr = { ' ' };

                    string[] ArrayHdrValSrt = csH1.Split(cArr);

                    // Whatever their names say, all eight numbers are used below as the lengths of
                    // the eight strings that follow, in order.
                    iExportStart    = Convert.ToInt32(ArrayHdrValSrt[0]);
                    iExportLen      = Convert.ToInt32(ArrayHdrValSrt[1]);
                    iSaveOpt        = Convert.ToInt32(ArrayHdrValSrt[2]);
                    iSaveOptLen     = Convert.ToInt32(ArrayHdrValSrt[3]);
                    iExpMonth       = Convert.ToInt32(ArrayHdrValSrt[4]);
                    iExpMonthLen    = Convert.ToInt32(ArrayHdrValSrt[5]);
                    iExpYear        = Convert.ToInt32(ArrayHdrValSrt[6]);
                    iExpYearLen     = Convert.ToInt32(ArrayHdrValSrt[7]);

                    long lPkgRemaining = InFile.Length - InFile.Position;

                    // A record whose lengths cannot fit ends the scan. The licence is then judged
                    // on what was found before it.
                    if ( !IsFieldLenValid(iExportStart, lPkgRemaining) || !IsFieldLenValid(iExportLen, lPkgRemaining) ||
                         !IsFieldLenValid(iSaveOpt, lPkgRemaining)     || !IsFieldLenValid(iSaveOptLen, lPkgRemaining) ||
                         !IsFieldLenValid(iExpMonth, lPkgRemaining)    || !IsFieldLenValid(iExpMonthLen, lPkgRemaining) ||
                         !IsFieldLenValid(iExpYear, lPkgRemaining)     || !IsFieldLenValid(iExpYearLen, lPkgRemaining) )
                        break;

                    // The first string is read only to skip it.
                    csPackageInfo = objYIEncrypt.FileReadString(InFile , (iExportStart+1)*2 );
                    csPackageInfo = csPackageInfo.Substring(0,iExportStart);

                    csPackageInfo = objYIEncrypt.FileReadString(InFile , (iExportLen+1)*2 );
                    // The second string is the level name that is mapped to a mode number at the
                    // end.
                    csLName       = csPackageInfo.Substring(0,iExportLen) ;

                    csPackageInfo = objYIEncrypt.FileReadString(InFile,   (iSaveOpt+1)*2 );
                    // The third string is compared with the key passed in by the caller.
                    csUName       = csPackageInfo.Substring(0,iSaveOpt) ;

                    csPackageInfo = objYIEncrypt.FileReadString(InFile , (iSaveOptLen+1)*2 );
                    csSaveOpt     = csPackageInfo.Substring(0,iSaveOptLen) ;

                    csPackageInfo = objYIEncrypt.FileReadString(InFile , (iExpMonth+1)*2 );
                    // The fifth string is read as a number that is compared with today's day of
                    // the month. The sixth string is an English month name.
                    csExpMonth    = csPackageInfo.Substring(0,iExpMonth);

                    csPackageInfo = objYIEncrypt.FileReadString(InFile , (iExpMonthLen+1)*2 );
                    csExpMon      = csPackageInfo.Substring(0,iExpMonthLen);

                    csPackageInfo = objYIEncrypt.FileReadString(InFile , (iExpYear+1)*2 );
                    csExpYear     = csPackageInfo.Substring(0,iExpYear);

                    csPackageInfo = objYIEncrypt.FileReadString(InFile , (iExpYearLen+1)*2 );
                    // Only an eighth string equal to "VALID" can produce a licence.
                    csValid    = csPackageInfo.Substring(0,iExpYearLen);

                    if ( csValid == "VALID" )
                    {
                        int iToday = DateTime.Now.Month;
                        int iCurYear = DateTime.Now.Year;
                        int iToday1  = DateTime.Now.Day;
                        // A non-numeric day or year throws FormatException, which the catch below
                        // turns into 0.
                        long ilMon    = Convert.ToInt32(csExpMonth);
                        long ilYear   = Convert.ToInt32(csExpYear);

                        // In the expiry year, a licence expires when its month has passed. In its
                        // own month, it expires once the stored day is before today. For example,
                        // with "March" and 15, it is still valid on March 15, expired on March 16,
                        // and expired any day in April.
                        if ( iCurYear == ilYear )
                        {
                            if ( csExpMon == "January" && iToday == 1 && ilMon < iToday1 )
                                 csValid = "EXPIRED";

                            if ( csExpMon == "February" && iToday == 2 && ilMon < iToday1 )
                                 csValid = "EXPIRED";
                           
                            if ( csExpMon == "March" && iToday == 3 && ilMon < iToday1 )
                                 csValid = "EXPIRED";
                           
                            if ( csExpMon == "April" && iToday == 4 && ilMon < iToday1 )
                                 csValid = "EXPIRED";
                          
                            if ( csExpMon == "May" && iToday == 5 && ilMon < iToday1 )
                                 csValid = "EXPIRED";
                            
                            if ( csExpMon == "June" && iToday == 6 && ilMon < iToday1 )
                                 csValid = "EXPIRED";
                            
                            if ( csExpMon == "July" && iToday == 7 && ilMon < iToday1 )
                                 csValid = "EXPIRED";
                            
                            if ( csExpMon == "August" && iToday == 8 && ilMon < iToday1 )
                                 csValid = "EXPIRED";
                           
                            if ( csExpMon == "September" && iToday == 9 && ilMon < iToday1 )
                                 csValid = "EXPIRED";
                                
                            if ( csExpMon == "October" && iToday == 10 && ilMon < iToday1 )
                                 csValid = "EXPIRED";
                            
                            if ( csExpMon == "November" && iToday == 11 && ilMon < iToday1 )
                                 csValid = "EXPIRED";
                            
                            if ( csExpMon == "December" && iToday == 12 && ilMon < iToday1 )
                                 csValid = "EXPIRED";

                            if ( csExpMon == "January" && iToday > 1  )
                                csValid = "EXPIRED";

                            if ( csExpMon == "February" && iToday > 2  )
                                csValid = "EXPIRED";

                            if ( csExpMon == "March" && iToday > 3  )
                                csValid = "EXPIRED";

                            if ( csExpMon == "April" && iToday > 4  )
                                csValid = "EXPIRED";

                            if ( csExpMon == "May" && iToday > 5  )
                                csValid = "EXPIRED";

                            if ( csExpMon == "June" && iToday > 6  )
                                csValid = "EXPIRED";

                            if ( csExpMon == "July" && iToday > 7  )
                                csValid = "EXPIRED";

                            if ( csExpMon == "August" && iToday > 8  )
                                csValid = "EXPIRED";

                            if ( csExpMon == "September" && iToday > 9  )
                                csValid = "EXPIRED";

                            if ( csExpMon == "October" && iToday > 10  )
                                csValid = "EXPIRED";

                            if ( csExpMon == "November" && iToday > 11  )
                                csValid = "EXPIRED";

                            if ( csExpMon == "December" && iToday > 12  )
                                csValid = "EXPIRED";
                        }

                        // Any later year expires the licence, whatever the month.
                        if ( iCurYear > ilYear )
                            csValid = "EXPIRED";

                    }

                    // The first valid record whose name matches wins. Breaking here keeps that
                    // record's level name and save option for the mapping below.
                    if ( csValid == "VALID" && csUName == csLicenseName )
                    {
                        bLicFound=true;
                        break;
                    }

                    // Measures again after each record, so the loop moves forward through the
                    // file.
                    iBytesRead = (int) InFile.Length - (int) InFile.Position;
                }

                InFile.Close();

                // When nothing matched, csLName still holds the last record's name, but bLicFound
                // keeps the result at 0.
                if ( bHeaderValid == true && bLicFound == true )
                {
                    if ( csSaveOpt == "RTF" )
                        GlobalVars.iSaveOpt = 1;
                    else GlobalVars.iSaveOpt = 0;

                    // EXPERT and EXAM-BUILDER both map to 2. Any other name gives 0 even though a
                    // match was found.
                    if ( csLName == "PROFESSIONAL" )
                        return 1; 
                    else if ( csLName == "EXPERT" )
                        return 2 ;
                    else if ( csLName == "EXAM-BUILDER" )
                        return 2 ;
                    else if ( csLName == "ULTIMATE" )
                        return 3;     
                    return 0;
                }

                return 0;   
            }
            }
            catch ( Exception e ) when ( e is FormatException || e is OverflowException || e is IndexOutOfRangeException )
            {
                // Fields that are not a licence's: no licence
                return 0;
            }
        }

        // A field length read from a header must be non-negative and fit in the rest of the stream
        private static bool IsFieldLenValid( int iLen , long lRemaining )
        {
            // Tests the bytes a field would use, including its separator character. For example, a
            // length of 10 needs 22 bytes. The sum is done as a long so a length near int.MaxValue
            // cannot overflow.
            return iLen >= 0 && ((long)iLen + 1) * 2 <= lRemaining;
        }

        // This function will take the path of the mockTest File(.mqt) and returns the version number
        private int OnGetMockTestVerNo( string sFileName )
        {
            // Just read the first 1024 bytes of the File
            byte[] rostream = FileOperation.GetByteFromFile(sFileName, 0, 1024);
            // The first 1024 bytes are passed through EncryptDataStream in place before being read
            // as ASCII.
            Encryption objYIEncrypt = new Encryption();
            objYIEncrypt.EncryptDataStreamInit("ENCRYPTION_KEY_PLACEHOLDER", 5);
            objYIEncrypt.b_BypassEncr = false;
            objYIEncrypt.EncryptDataStream(rostream, 1024);


			// Each byte becomes one ASCII character, so any byte above 127 becomes '?'.
			char[] dChar = Encoding.ASCII.GetChars(rostream);
			String binaryString = new string(dChar);

            // Create delimited input
            string sLocalData = binaryString.Replace('\0', ' ');

            // Only the text before the first space or null is used.
            string[] aBuf = sLocalData.Split(' ');
            string sBuf;
            int iMockTestVer = 0;

            // Now Delimit by '$' 

            sBuf = aBuf[0];
            // That first token is split on '$', and the second part is the version. For example,
            // "MQT$3" gives 3. A token without a '$' makes aBuf[1] throw.
            string sBuf1 = sBuf.Replace('$', ' ');

            aBuf = sBuf1.Split(' ');
            iMockTestVer = Convert.ToInt32(aBuf[1]);

            return iMockTestVer;
        }



        public string ExtractMACaddress()
        {
            string sMacAddress="";
            WMI objWMI = new WMI();

            // bRes never changes, so the volume-serial branch always runs.
            bool bRes = false;
            
            if ( ! bRes )
            {
                string sVolumeSerialNo;
                // If the volume number cannot be read, nothing is added to the collections and an
                // empty string is returned.
                bool bCode = objWMI.OnExtracVolumeNum(out sVolumeSerialNo);

                if ( bCode == true )
                {
                    string sMDText="";
                    MD5 md5 = MD5.Create();
                    byte[] hash;
                    // The serial and a fixed text are hashed together with MD5, so the same volume
                    // always gives the same ID.
                    byte[] aByteArr = Encoding.ASCII.GetBytes( sVolumeSerialNo + "MACHINE_ID_SALT_PLACEHOLDER");
                    
                    hash = md5.ComputeHash(aByteArr);
                    // BitConverter gives pairs like "3F-A1-...", so positions 0, 1, 3 and 4 are
                    // the first two bytes' hex digits, skipping the dash at position 2.
                    sMDText = BitConverter.ToString(hash);
                    sMDText = sMDText.ToUpper();

                    // The result is six dash-separated pairs shaped like a MAC address. It is made
                    // of hash digits 4, 3, 1 and 0 followed by serial characters 0 to 7 in order.
                    // The serial must have at least 8 characters, or indexing throws.
                    sMacAddress = string.Format("{11:c}{10:c}" +
                        "-{9:c}{8:c}" +
                        "-{7:c}{6:c}" +
                        "-{5:c}{4:c}" +
                        "-{3:c}{2:c}" +
                        "-{1:c}{0:c}",
                        sVolumeSerialNo[7],
                        sVolumeSerialNo[6],
                        sVolumeSerialNo[5],
                        sVolumeSerialNo[4],
                        sVolumeSerialNo[3],
                        sVolumeSerialNo[2],
                        sVolumeSerialNo[1],
                        sVolumeSerialNo[0],
                        sMDText[0],
                        sMDText[1],
                        sMDText[3],
                        sMDText[4]);

                    
                    // The ID is added to all three parallel collections, so one index refers to
                    // the same entry in each.
                    GlobalVars.MacAddressCollection.Add(sMacAddress);
                    GlobalVars.MacAdapterNameCollection.Add("SofwareConfig");
                    GlobalVars.MacAdapterDescriptionCollection.Add("SoftwareConfig");
                }                      
            }

            return sMacAddress;
        }

        /// <summary>
        /// Adds 1 to each character code and writes it in uppercase hex with no padding. For
        /// example, "AB" gives "4243".
        /// </summary>
        public string bin2hex_galrovio( string Instring )
        {
            string sResultStr= "" ;
            char[] cBuff = Instring.ToCharArray() ;
            int iVal;

            foreach( char c in cBuff )
            {
                iVal = Convert.ToInt32(c);
                // Codes whose value plus 1 is below 16 give one digit, and those above 255 give
                // three or more. The result then no longer splits into the pairs hex2bin_galrovio
                // expects.
                sResultStr += string.Format("{0:X}",iVal+1);
            }

            return sResultStr ;
        }

        /// <summary>
        /// Reverses bin2hex_galrovio by reading two hex digits at a time and subtracting 1. For
        /// example, "4243" gives "AB".
        /// </summary>
        public string hex2bin_galrovio( string Instring)
        {
            string sResultStr = "";

            string sBuf;
            int iVa;

            // The input must have an even length. An odd length makes Instring[i+1] go out of
            // range on the last pass.
            for(int i=0; i< (Instring.Length);i+=2)
            {
                sBuf = string.Format("{0:c}{1:c}",Instring[i],Instring[i+1]);
                iVa  = Convert.ToInt32(sBuf,16)-1;
                // A pair "00" gives -1, which ConvertFromUtf32 rejects with an exception.
                sResultStr += char.ConvertFromUtf32(iVa);
            }

            return sResultStr ;
        }

        /// <summary>
        /// Returns the text after csFindString up to the next '&amp;', or to the end. For example,
        /// in "a=1&amp;b=2", "b=" gives "2" and "a=" gives "1". If the key is not found, it returns
        /// "".
        /// </summary>
        public string OnGetInfo(string csSearchString, string csFindString)
        {
            string GetInfoS;

            int i = csSearchString.IndexOf(csFindString, 0);
            if (i < 0)
                return "";
            // The search for '&' starts at the match itself. A '&' inside csFindString would
            // therefore end the value early and make the length negative.
            int j = csSearchString.IndexOf("&", i);
            if (j < 0)
                j = csSearchString.Length;

            i += csFindString.Length;
            GetInfoS = csSearchString.Substring(i, j - i);
            return GetInfoS;
        }

        public void OnWriteFileHeader( FileStream OutFile , bool bEncBypass , bool bAddChapterName )
        {
            Encryption objYIEncrypt = new Encryption();
            objYIEncrypt.EncryptDataStreamInit("ENCRYPTION_KEY_PLACEHOLDER", 5);
            objYIEncrypt.b_BypassEncr = bEncBypass;

            string sIPString;
            string sChapterName;

            // These bytes are the UTF-16 little-endian byte order mark. They are written
            // unencrypted, and every reader skips them before parsing.
            byte[] ptemp = new byte[2];
            ptemp[0] = 0xFF;
            ptemp[1] = 0xFE ;

            // Write Unicode Charcter Set
            OutFile.Write(ptemp,0,2);

            sChapterName = "";

            // Each chapter name gets a '$' after it, which is the end marker the parser splits on.
            if ( bAddChapterName )
            {
                // OnBuild Chapter Name
                for( int ii = 0 ; ii < GlobalVars.ChapterNameCollection.Count ; ii++ )
                {
                    sChapterName += GlobalVars.ChapterNameCollection[ii];
                    sChapterName += "$";
                }
            }

            // Each number is padded to four digits and followed by a space, giving the
            // 40-character block. A value above 9999 would widen its slot and shift the block.
            sIPString = string.Format("{0:d4} ", GlobalVars.sCompanyName.Length);
            sIPString += string.Format("{0:d4} ", GlobalVars.sSoftwareName.Length);
            // This slot carries the database version itself, not a length.
            sIPString += string.Format("{0:d4} ", GlobalVars.iDataBaseVersion);
            sIPString += string.Format("{0:d4} ", GlobalVars.sSoftwareKey.Length);
            sIPString += string.Format("{0:d4} ", GlobalVars.sSoftwareSignature.Length);
            sIPString += string.Format("{0:d4} ", sChapterName.Length);
            sIPString += string.Format("{0:d4} ", GlobalVars.sMacAddress.Length);
            sIPString += string.Format("{0:d4} ", GlobalVars.sUserName.Length);

            sIPString   += GlobalVars.sCompanyName;
            // Spaces separate the first four strings and '\n' follows the last three. The reader
            // skips each one with its +1 character, so a separator must always be exactly one
            // character.
            sIPString   += ' ';
            sIPString   += GlobalVars.sSoftwareName;
            sIPString   += ' ';
            sIPString   += GlobalVars.sSoftwareKey;
            sIPString   += ' ';
            sIPString   += GlobalVars.sSoftwareSignature;
            sIPString   += ' ';
            sIPString   += sChapterName;
            sIPString   += '\n' ;
            sIPString   += GlobalVars.sMacAddress ;
            sIPString   += '\n' ;
            sIPString   += GlobalVars.sUserName;
            sIPString   += '\n';
 
            // Field order must match OnYIFileMainHeaderParser: company, software, key, signature,
            // chapters, MAC, user.
            objYIEncrypt.FileWriteString( OutFile , sIPString );
        
        }

       
        /// <summary>
        /// Returns the language ID from a file's signature field, or 0 if the file is missing or
        /// its header is short or out of range.
        /// </summary>
        public int OnGetQBankLangauge(string sFileName)
        {
            if (!File.Exists(sFileName))
                return 0;

            using (FileStream Infile = new FileStream(sFileName, FileMode.Open, FileAccess.Read))
            {
                byte[] aBuffer1 = new byte[2];
                // Skips the byte order mark before the header block.
                Infile.Read(aBuffer1, 0, 2);

                Encryption objYIEncrypt = new Encryption();
                objYIEncrypt.EncryptDataStreamInit("ENCRYPTION_KEY_PLACEHOLDER", 5);
                objYIEncrypt.b_BypassEncr = false;

                int iCompanyNameLen = 0, iSoftwareNameLen = 0, iDataBaseVersion = 0, iSoftwareKeyLen = 0, iSignatureLen = 0;
                int iChapterNameLen = 0, iMacAddressLen = 0, iUserLen = 0;

                string sHdrValSrt = objYIEncrypt.FileReadString(Infile, 80);
                string sHdrValSrt1 = sHdrValSrt.Replace('\0', ' ');

                char[] cArr = { ' ' };
                string[] ArrayHdrValSrt = sHdrValSrt1.Split(cArr);
                if (ArrayHdrValSrt.Length < 8)
                    return 0;

                iCompanyNameLen = Convert.ToInt32(ArrayHdrValSrt[0]);
                iSoftwareNameLen = Convert.ToInt32(ArrayHdrValSrt[1]);
                iDataBaseVersion = Convert.ToInt32(ArrayHdrValSrt[2]);
                iSoftwareKeyLen = Convert.ToInt32(ArrayHdrValSrt[3]);
                iSignatureLen = Convert.ToInt32(ArrayHdrValSrt[4]);
                iChapterNameLen = Convert.ToInt32(ArrayHdrValSrt[5]);
                iMacAddressLen = Convert.ToInt32(ArrayHdrValSrt[6]);
                iUserLen = Convert.ToInt32(ArrayHdrValSrt[7]);

                // Only the four fields actually read, plus the MAC and user lengths, are capped.
                // Chapter length is not checked.
                if (iCompanyNameLen > Configuration.YI_MAX_HEADER_STRING_SIZE || iSoftwareNameLen > Configuration.YI_MAX_HEADER_STRING_SIZE ||
                    iSoftwareKeyLen > Configuration.YI_MAX_HEADER_STRING_SIZE || iSignatureLen > Configuration.YI_MAX_HEADER_STRING_SIZE ||
                    iMacAddressLen > Configuration.YI_MAX_HEADER_STRING_SIZE || iUserLen > Configuration.YI_MAX_HEADER_STRING_SIZE)
                    return 0;

                // Negative lengths are refused here because Substring would throw on them.
                if (iCompanyNameLen < 0 || iSoftwareNameLen < 0 || iSoftwareKeyLen < 0 || iSignatureLen < 0)
                    return 0;

                // Company, software and key are read only to reach the signature.
                sHdrValSrt = objYIEncrypt.FileReadString(Infile, (iCompanyNameLen + 1) * 2);
                sHdrValSrt = sHdrValSrt.Substring(0, iCompanyNameLen);

                sHdrValSrt = objYIEncrypt.FileReadString(Infile, (iSoftwareNameLen + 1) * 2);
                sHdrValSrt = sHdrValSrt.Substring(0, iSoftwareNameLen);

                sHdrValSrt = objYIEncrypt.FileReadString(Infile, (iSoftwareKeyLen + 1) * 2);
                sHdrValSrt = sHdrValSrt.Substring(0, iSoftwareKeyLen);

                sHdrValSrt = objYIEncrypt.FileReadString(Infile, (iSignatureLen + 1) * 2);
                sHdrValSrt = sHdrValSrt.Substring(0, iSignatureLen);

                // The fourth field of the signature holds the QBank Language
                string sSignature = sHdrValSrt.Replace('\0', ' ');

                char[] arr = { ' ' };
                string[] ArrayHdrValSrt1 = sSignature.Split(arr);

                if (ArrayHdrValSrt1.Length < 4)
                    return 0;

                // A non-numeric fourth token makes int.Parse throw, and this method has no catch.
                int iLanguageId = int.Parse(ArrayHdrValSrt1[3]);

                return iLanguageId;
            }
        }


    
    }
}
