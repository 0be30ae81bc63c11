using System;
using System.Collections.Generic;
using System.Linq;
using SolreDex;
using YILinkList;
using ElriVo;
using YIGlobalVars;
using YICommonLib;
using System.IO;
using System.Windows.Forms;
namespace YIGenericQBankHandler
{
    /// <summary>
    /// Holds the question list for one exam folder. m_pTopNode is an empty head node that is never
    /// a question. Each node's pQTree points to the next question and its pParent to the previous
    /// one. m_pClicked is the current question, and QCurrentQCnt is its 1-based position.
    /// </summary>
    class GenericQBankHandler
    {

        /// <summary>
        /// Writing and reading use separate Encryption objects, so restarting the read stream never
        /// disturbs the write stream.
        /// </summary>
        Encryption m_encr = new Encryption();
        Encryption m_decr = new Encryption();

        CQTreeNode m_pTopNode;
        public CQTreeNode m_pClicked;

        public int QTotalCnt;
        public int QCurrentQCnt;
        int CurQFileNumber;
        long lExamTestDuration;
        long lReserveWord1;
        long lReserveWord2;
        long lReserveWord3;
        long lReserveWord4;
      

        String BaseDir;
        bool bRandomizeQuestion;

        ///////////////////////////////////////////////////////////////////////
        //Procedure Name :  Initialize
        //Input Parameter : none
        //Output Return  : none
        //Purpose of Function : To initialize the class
        ///////////////////////////////////////////////////////////////////////
        public void Initialize()
        {
            // Must run before InitQHandler or InitOnlineQHandler, because both reset m_pClicked to
            // this head node.
            m_pTopNode = new CQTreeNode();
            m_pClicked = m_pTopNode;
            lReserveWord1 = 0;
            lReserveWord2 = 0;
            lReserveWord3 = 0;
            lReserveWord4 = 0;
            BaseDir = null;
        }



        ///////////////////////////////////////////////////////////////////////
        //Procedure Name :  InsertNode
        //Input Parameter : pParent : Parent Node Pointer
        //Output Return  : Return the pointer to newly created Node
        //Purpose of Function : To insert the new node into Memory List
        ///////////////////////////////////////////////////////////////////////
        CQTreeNode InsertNode(CQTreeNode pParent)
         {
             // if parent node is not created ,then sysytem need to be halted
             if (pParent == null)
             {
                 // A null parent would leave the new node with no place in the list.
                 throw new Exception();
             }


             // Create a new node
             CQTreeNode pNode = new CQTreeNode();

             // connect the newly created node to the parent node
             // put it in first psition in child tree list
             pNode.pParent = pParent;
             pNode.pQTree = pParent.pQTree;
             // Keeps the back link of the displaced successor pointing at the new node.
             if (pParent.pQTree != null)
             {
                 pParent.pQTree.pParent = pNode;
             }
             pParent.pQTree = pNode;
             //keep the clicked pointer to newly created Node
             m_pClicked = pNode;

             // Increment the Question Total Count
             QTotalCnt++;

             // if it is the First node then update Question Current Count
             if (QTotalCnt == 1)
             {
                 QCurrentQCnt = 1;
             }
             else
             {
                 QCurrentQCnt++;
             }
             //Set the File Number Field in Newly Created Node
             m_pClicked.FileNumber = CurQFileNumber;

             // Set the File Pointer Offset as 0 for newly created node
             m_pClicked.FilePtrOffset = 0;

             // Set the Pointer size to 0.
             // This will be specified when question data is being inserted
             m_pClicked.PtrSize = 0;

             //return the Pointer of newly Created Node
             return pNode;
         }



        ///////////////////////////////////////////////////////////////////////
        //Procedure Name :  DeleteNode
        //Input Parameter : pParent : Pointer to Node To be Deleted
        //Output Return  : Return Pointer of Deleted Node
        //Purpose of Function : To delete the Node from Link List
        ///////////////////////////////////////////////////////////////////////
        CQTreeNode DeleteNode(CQTreeNode pNode)
        {
            if (pNode == null)
            {
                throw new Exception();
            }

            CQTreeNode pParent = pNode.pParent;

            // When a successor exists it takes pNode's position, so QCurrentQCnt stays the same.
            if (pNode.pQTree != null)
            {
                //Delete the current node
                pParent.pQTree = pNode.pQTree;
                pNode.pQTree.pParent = pParent;

                pNode = null;
                m_pClicked = pParent.pQTree;
            }
            else
            {
                //Delete the only child of the parent node
                pNode = null;
                pParent.pQTree = null;
                m_pClicked = pParent;
                // Removing the last node moves back one place, so the position drops by one.
                QCurrentQCnt--;
            }
            QTotalCnt--;
            return m_pClicked;
        }



        ///////////////////////////////////////////////////////////////////////
        //Procedure Name :  NextNode
        //Input Parameter : pNode : Pointer to Current node
        //Output Return  : Return The Pointer to Next Node
        //Purpose of Function : To get the pointer to Next Node
        ///////////////////////////////////////////////////////////////////////
        public CQTreeNode NextNode(CQTreeNode pNode)
        {
            if (pNode == null)
            {
                throw new Exception();
            }


            if (pNode.pQTree != null)
            {
                m_pClicked = pNode.pQTree;
                //Increment the Question Current Count
                QCurrentQCnt++;
            }
            else
            {
                m_pClicked = pNode;
            }
            return m_pClicked;
        }



        ///////////////////////////////////////////////////////////////////////
        //Procedure Name :  PreviousNode
        //Input Parameter : pNode : Pointer to Current node
        //Output Return  : Return The Pointer to Previous Node
        //Purpose of Function : To get the pointer to Previous Node
        ///////////////////////////////////////////////////////////////////////
        public CQTreeNode PreviousNode(CQTreeNode pNode)
        {
            if (pNode == null)
            {
                throw new Exception();
            }

            // Stops at position 1 so the head node never becomes the current question.
            if (QCurrentQCnt == 1)
            {
                return pNode;
            }

            if (pNode.pParent != null)
            {
                m_pClicked = pNode.pParent;
                //Decrement the Current Question Count
                if (QCurrentQCnt != 1)
                {
                    QCurrentQCnt--;
                }
            }
            else
            {
                m_pClicked = pNode;
            }
            return m_pClicked;
        }

        ///////////////////////////////////////////////////////////////////////
        //Procedure Name :  JumpToNode
        //Input Parameter : NodeNumber : Jumping Node Number
        //Output Return  : Return The Pointer to Jumping Node Number
        //Purpose of Function : To get the pointer to Jumping Node Number
        ///////////////////////////////////////////////////////////////////////
        public CQTreeNode JumpToNode(int NodeNumber)
        {
            CQTreeNode pNode = m_pTopNode.pQTree;

            for (int i = 1; i < NodeNumber; i++)
            {
                if (pNode.pQTree == null)
                {
                    NodeNumber = i;
                    break;
                }
                pNode = pNode.pQTree;
            }
            QCurrentQCnt = NodeNumber;
            m_pClicked = pNode;

            return m_pClicked;
        }


        ///////////////////////////////////////////////////////////////////////
        //Procedure Name :  DeleteNodeRecursive
        //Input Parameter : pNode : Pointer to Current node
        //Output Return  : none
        //Purpose of Function : To delete node recursively including child node
        ///////////////////////////////////////////////////////////////////////
        void DeleteNodeRecursive(CQTreeNode pNode)
        {
            if (pNode.pQTree != null)
            {
                //delete the node recursively
                DeleteNodeRecursive(pNode.pQTree);
            }


            //Decrement the Question Total Count
            QTotalCnt--;
            //Delete the current node after deleting all it's childs
            pNode = null;
        }



        ///////////////////////////////////////////////////////////////////////
        //Procedure Name :  InitQHandler
        //Input Parameter : NodeId : Directory Node Id
        //                  MenuId : Directory Menu Id
        //Output Return  : None
        //Purpose of Function : Initialize the Base File
        ///////////////////////////////////////////////////////////////////////
        public void InitQHandler(int NodeId, int MenuId)
        {
            //Variable Initialization
            CurQFileNumber = 16;
            QTotalCnt = 0;
            QCurrentQCnt = 0;
            m_pClicked = m_pTopNode;
            String ExamPath;
            // Directory Handling
            String FullName = String.Format("{0}\\{1:x4}{2:x4}", BaseDir, NodeId, MenuId);
            ExamPath = String.Format("{0}\\{1:x4}", FullName, 0);
            FileOperation.CreateIfMissing(FullName);
            //Check the Existance of Base File
            if (!File.Exists(ExamPath))
            {
                //Doesn't exist then create the Base File
                using (FileStream OutFile = new FileStream(ExamPath, FileMode.Create, FileAccess.Write))
                {
                    //Initialize the Encryption Stream
                    m_encr.EncryptDataStreamInit("ENCRYPTION_KEY_PLACEHOLDER", 5);

                    //Write the UNICODE File First Two Indication Bytes
                    OnUnicodeFileInit(OutFile);

                    // Write the Base File Header into the Created Base File
                    OnSetQBaseHeader(OutFile, NodeId, MenuId);

                    //Insert the Root Node
                    InsertNode(m_pClicked);

                    //Initially there won't be any Data Pointed by Pointer,hence all are zero
                    m_pClicked.FileNumber = CurQFileNumber;
                    m_pClicked.FilePtrOffset = 0;
                    m_pClicked.PtrSize = 0;
                    m_pClicked.bOpen = false;


                    //Close the Base File
                    OutFile.Close();
                }
            }
            else
            {
                using (FileStream InFile = new FileStream(ExamPath, FileMode.Open, FileAccess.Read))
                {
                    //Initialize the Encryption Stream
                    m_decr.EncryptDataStreamInit("ENCRYPTION_KEY_PLACEHOLDER", 5);


                    //Get the Base File Header
                    long ExtractQTotalCnt, ExtractNodeId, ExtractMenuId, ExtractTMarks;
                    //Parse the Base File Header
                    OnQBaseHeaderParser(InFile, out ExtractQTotalCnt, out ExtractNodeId, out ExtractMenuId, out ExtractTMarks, NodeId, MenuId, false, true);

                    //Generate the Initial Nodes
                    for (int i = 0; i < ExtractQTotalCnt; i++)
                    {
                        InsertNode(m_pClicked);
                    }
                    m_pClicked = m_pTopNode;



                    //Fetch all the Node Information from Base File
                    if (ExtractQTotalCnt > 0)
                    {
                        for (int i = 0; i < ExtractQTotalCnt; i++)
                        {
                            OnGetQTree(InFile, true);
                        }
                    }
                    else
                    {
                        //Insert the Root Node
                        InsertNode(m_pClicked);

                        //Initially there won't be any Data Pointed by Pointer,hence all are zero
                        m_pClicked.FileNumber = CurQFileNumber;
                        m_pClicked.FilePtrOffset = 0;
                        m_pClicked.PtrSize = 0;
                        m_pClicked.bOpen = false;
                    }

                    //Close the Base File
                    InFile.Close();
                }
            }
            //Get the Valid Node File Number
            {
                String Filename = String.Format("{0}\\{1:x4}", FullName, CurQFileNumber);

                using (FileStream OutFile = new FileStream(Filename, FileMode.Create, FileAccess.Write))
                {

                    //Write the UNICODE File First Two Indication Bytes
                    OnUnicodeFileInit(OutFile);
                    //Close the Node File
                    OutFile.Close();
                }
            }

        }



        ///////////////////////////////////////////////////////////////////////
        //Procedure Name :  InitOnlineQHandler
        //Input Parameter : FileName : Online Exam File Name
        //Output Return  : None
        //Purpose of Function : Initialize the for Online Exam
        ///////////////////////////////////////////////////////////////////////
        public bool InitOnlineQHandler(string FileName, bool bEncBypass)
        {

            //Variable Initialization
            QTotalCnt = 0;
            QCurrentQCnt = 0;
            m_pClicked = m_pTopNode;


            // Check whether the Base File is Accessable
            if (!File.Exists(FileName))
            {
                String sAccessFailed = String.Format("Error: Unable to Access the {0}", FileName);
                System.Windows.Forms.MessageBox.Show(sAccessFailed, "File Access Error", MessageBoxButtons.OK);
                return false;
            }
            else
            {
                using (FileStream InFile = new FileStream(FileName, FileMode.Open, FileAccess.Read))
                {

                    //Initialize the Encryption Stream
                    m_decr.EncryptDataStreamInit("ENCRYPTION_KEY_PLACEHOLDER", 5);
                    m_decr.b_BypassEncr = bEncBypass;	//Enable/Disable the Encryption

                    //Get the Base File Header
                    long ExtractQTotalCnt, ExtractNodeId, ExtractMenuId, ExtractTMarks;
                    //Parse the Base File Header
                    OnQBaseOnlineHeaderParser(InFile, out lExamTestDuration, out ExtractQTotalCnt,
                                   out ExtractNodeId, out ExtractMenuId, out ExtractTMarks, 255, 255, false, bEncBypass);


                    //Generate the Initial Nodes
                    for (int i = 0; i < ExtractQTotalCnt; i++)
                    {
                        InsertNode(m_pClicked);
                    }
                    m_pClicked = m_pTopNode;


                    //Fetch all the Node Information from Base File
                    for (int i = 0; i < ExtractQTotalCnt; i++)
                    {
                        OnGetQTree(InFile, bEncBypass);
                        // Skips the question body that follows each entry so the next read starts
                        // at the next entry. PtrSize therefore has to be the body's length in
                        // bytes.
                        InFile.Seek(m_pClicked.PtrSize, SeekOrigin.Current);
                    }

                    //Close the Base File
                    InFile.Close();
                }


            }

            return true;
        }


        ///////////////////////////////////////////////////////////////////////
        //Procedure Name :  OnGetQTree
        //Input Parameter : Infile : Input File Pointer
        //Output Return  : None
        //Purpose of Function : Get the node file numbers
        ///////////////////////////////////////////////////////////////////////
        void OnGetQTree(FileStream Infile, bool bEncBypass)
        {
            // The decryption stream restarts for every entry, so each entry is read from the same
            // starting state.
            m_decr.EncryptDataStreamInit("ENCRYPTION_KEY_PLACEHOLDER", 5);
            m_decr.b_BypassEncr = bEncBypass;

            int iNodeFileNumber;
            long lNodeOffset, lNodeSize;
            int	Open;
            long lQFlag;

            // An entry is "O FFFFFFFF OOOOOOOO SSSSSSSS QQQQQQQQ\n". That is 1+1+8+1+8+1+8+1+8+1 =
            // 38 characters, which is 76 bytes at two bytes per character.
            String sTmp = m_decr.FileReadString(Infile, 76);

            string str = sTmp.Replace("\n", "");
            string[] split = str.Split(' ');

            Open = Convert.ToInt32(split[0]);
            iNodeFileNumber = Convert.ToInt32(split[1]);
            lNodeOffset = Convert.ToInt32(split[2]);
            lNodeSize = Convert.ToInt32(split[3]);
            // The flag is written with X8, so it is parsed as hex. The other fields are decimal.
            lQFlag = Convert.ToInt32(split[4], 16);


            // Make the pointer to position of newly created node
            // 'True' File Header will be in First Child of Root node
            m_pClicked = m_pClicked.pQTree;

            m_pClicked.FileNumber = iNodeFileNumber;
            m_pClicked.FilePtrOffset = lNodeOffset;
            m_pClicked.PtrSize = lNodeSize;
            m_pClicked.QFlag = lQFlag;
            m_pClicked.bOpen = Convert.ToBoolean(Open);


            // Keeps new questions from writing into a node file that already holds data.
            if (CurQFileNumber <= iNodeFileNumber)
            {
                CurQFileNumber = iNodeFileNumber + 1;
            }
        }



        ///////////////////////////////////////////////////////////////////////
        //Procedure Name :  OnSaveQTree
        //Input Parameter : OutFile : Output File Pointer
        //                  pNode  : Node pointer for Node Information Access
        //Output Return  : None
        //Purpose of Function : Save all the node file numbers recursively
        ///////////////////////////////////////////////////////////////////////
        void OnSaveQTree(FileStream OutFile, CQTreeNode pNode)
        {

            String sTmp;
            sTmp = String.Format("{0:d1} {1:d8} {2:d8} {3:d8} {4:X8}",
                                            pNode.bOpen ? 1 : 0, pNode.FileNumber, (int)pNode.FilePtrOffset,
                                            (int)pNode.PtrSize, pNode.QFlag);
            sTmp += "\n";



            m_encr.FileWriteString(OutFile, sTmp);

            if (pNode.pQTree != null)
            {
                OnSaveQTree(OutFile, pNode.pQTree);
            }
        }

        ///////////////////////////////////////////////////////////////////////
        //Procedure Name :  OnSaveRandomQ
        //Input Parameter : OutFile : Output File Pointer
        //                  pNode  : Node pointer for Node Information Access
        //                  iLevelQNumber : What level Random access required
        //Output Return  : None
        //Purpose of Function : Save randam the node file numbers 
        ///////////////////////////////////////////////////////////////////////
        void OnSaveRandomQ(FileStream OutFile, CQTreeNode pNode, int QNumber)
        {
            string sTmp;
            CQTreeNode pPrevNode = pNode;
            CQTreeNode pNextNode = pNode;

            for (int i = 1; i < QNumber; i++)
            {
                if (pPrevNode.pQTree != null)
                {
                    pNextNode = pPrevNode.pQTree;
                    pPrevNode = pNextNode;
                }
            }
            sTmp = String.Format("{0:d1} {1:d8} {2:d8} {3:d8} {4:X8}",
                pPrevNode.bOpen ? 1 : 0, pPrevNode.FileNumber, (int)pPrevNode.FilePtrOffset,
                (int)pPrevNode.PtrSize, pPrevNode.QFlag);
            sTmp += "\n";

            m_encr.FileWriteString(OutFile, sTmp);
        }



        ///////////////////////////////////////////////////////////////////////
        //Procedure Name :  OnSaveQuestion
        //Input Parameter : NodeId    : Directory Node Id
        //                  MenuId    : Directory Menu Id
        //                  InString : Question Content to be saved
        //Output Return  : None
        //Purpose of Function : Save Question Content in Specific Node File
        ///////////////////////////////////////////////////////////////////////
       void OnSaveQuestion(int NodeId, int MenuId, string Instring)
       {

           //Directory Handling
           String FullName, Filename;
           FullName = String.Format("{0}\\{1:X4}{2:X4}", BaseDir, NodeId, MenuId);
           Filename = String.Format("{0}\\{1:X4}", FullName, m_pClicked.FileNumber);


           // Open the Node File for Reading and Writing
           using (FileStream OutFile = new FileStream(Filename, FileMode.Append, FileAccess.Write))
           {

               //Calculate File Pointer offset and write file
               m_pClicked.FilePtrOffset = OutFile.Length;
               // Stores a byte count: FileWriteString writes two bytes for each character.
               m_pClicked.PtrSize = Instring.Length * 2;

               FileOperation.FileWriteString(OutFile, Instring);


               //Close the Node File
               OutFile.Close();
           }
       }



        ///////////////////////////////////////////////////////////////////////
        //Procedure Name :  OnUnicodeFileInit
        //Input Parameter : OutFile  : FILE POINTER
        //Output Return  : None
        //Purpose of Function : To Write the UNICODE File Indication Letters
        ///////////////////////////////////////////////////////////////////////
        void OnUnicodeFileInit(FileStream OutFile)
        {
            //Write the UNICODE File First Two Indication Bytes
            byte[] byteBuf = new byte[2];
            byteBuf[0] = 0xFF;
            byteBuf[1] = 0xFE;
            // TO Indicate This is UNICODE File
            OutFile.Write(byteBuf, 0, 2);
        }


        ///////////////////////////////////////////////////////////////////////
        //Procedure Name :  OnSetQBaseHeader
        //Input Parameter : OutFile  : FILE POINTER
        //                  NodeId  : NodeId field to be written
        //                  MenuId  : MenuId field to be written
        //Output Return  : None
        //Purpose of Function : To Write the Base File Header
        ///////////////////////////////////////////////////////////////////////
        void OnSetQBaseHeader(FileStream OutFile, int NodeId, int MenuId)
        {
            //Move to the End of File
            OutFile.Seek(0L, SeekOrigin.End);

            String sTmp;

            //Copy the Base file Header Contents into Temporoary Buffer
            sTmp = String.Format("{0:d4} {1:d4} {2:d4} {3:d4} {4:d4} {5:d4} {6:d4} {7:d4} ",
                                 YIGlobalVars.GlobalVars.sCompanyName.Length,
                                 YIGlobalVars.GlobalVars.sSoftwareName.Length,
                                 YIGlobalVars.GlobalVars.iDataBaseVersion,
                                 YIGlobalVars.GlobalVars.sSoftwareKey.Length,
                                 YIGlobalVars.GlobalVars.sSoftwareSignature.Length,
                                 YIGlobalVars.GlobalVars.sChapterName.Length,
                                 YIGlobalVars.GlobalVars.sMacAddress.Length,
                                 YIGlobalVars.GlobalVars.sUserName.Length
               );
            sTmp += YIGlobalVars.GlobalVars.sCompanyName;
            sTmp += " ";
            sTmp += YIGlobalVars.GlobalVars.sSoftwareName;
            sTmp += " ";
            sTmp += YIGlobalVars.GlobalVars.sSoftwareKey;
            sTmp += " ";
            sTmp += YIGlobalVars.GlobalVars.sSoftwareSignature;
            sTmp += " ";
            sTmp += YIGlobalVars.GlobalVars.sChapterName;
            sTmp += "\n";
            sTmp += YIGlobalVars.GlobalVars.sMacAddress;
            sTmp += "\n";
            sTmp += YIGlobalVars.GlobalVars.sUserName;
            sTmp += "\n";

            m_encr.FileWriteString(OutFile, sTmp);

            // copy the base of header file
            sTmp = String.Format("{0:d4} {1:d4} {2:d8} {3:d8} {4:d8} {5:d8} {6:d8} {7:d8}",
                                 NodeId, MenuId, QTotalCnt, 0,
                                 lReserveWord1, lReserveWord2, lReserveWord3, lReserveWord4);
            sTmp += "\n";

            m_encr.FileWriteString(OutFile, sTmp);
        }



        ///////////////////////////////////////////////////////////////////////
        //Procedure Name :  OnQBaseHeaderParser
        //Input Parameter : InFile  : FILE POINTER
        //                  NodeId  : Node ID to be Read
        //                  MenuId  : MenuID to be Read
        //                  bCheckEnb : comparing flag
        /*If bChecking is Disabled then no comparision will be required
        extracted Node Id and Menu Id might not be same as Expected Node Id & Menu Id */

        //                  bEncBypass : Enable / Disable the Encryption
        //Output Return  : Return the base File Length
        //Purpose of Function : To Validate the Base File Header
        ///////////////////////////////////////////////////////////////////////
        long OnQBaseHeaderParser(FileStream QBaseFile, out long ExtractQTotalCnt, out long ExtractNodeId, out long ExtractMenuId, out long ExtractTMarks,
                                         int NodeId, int MenuId, bool bCheckEnb, bool bEncBypass)
        {
            //Read the First Two UNICODE Bytes
            byte[] sText = new byte[1024];
            // Skips the byte order mark. Only the first two bytes of the buffer are used.
            QBaseFile.Read(sText, 0, 2);


            //Creating the Common Class Object
            //Utilize the Common file Header Validation Routine
            CommonLib clLib = new CommonLib();

            clLib.OnYIFileMainHeaderParser(QBaseFile, true, bEncBypass, false, false, false);

            //Extract the Common Header
            String sTmp = m_decr.FileReadString(QBaseFile, 128);
            String sTmp1;
            String[] TmpArr;

            //Extract the Node ID, Menu ID, Question Total Count, Total Marks,
            sTmp1 = sTmp.Replace('\0', ' ').Replace('\n', ' ');
            TmpArr = sTmp1.Split(' ');

            ExtractNodeId = Convert.ToInt32(TmpArr[0]);
            ExtractMenuId = Convert.ToInt32(TmpArr[1]);
            ExtractQTotalCnt = Convert.ToInt32(TmpArr[2]);
            ExtractTMarks = Convert.ToInt32(TmpArr[3]);
            // The reserve words are parsed as hex and replace the values held in the class.
            lReserveWord1 = Convert.ToInt32(TmpArr[4], 16);
            lReserveWord2 = Convert.ToInt32(TmpArr[5], 16);
            lReserveWord3 = Convert.ToInt32(TmpArr[6], 16);
            lReserveWord4 = Convert.ToInt32(TmpArr[7], 16);

            //Question count must fit into the remaining node entries of the file
            if (!IsQCountValid(QBaseFile, ExtractQTotalCnt))
            {
                ExtractQTotalCnt = 0;
                return 0;
            }

            if (bCheckEnb)
            {
                if ((ExtractNodeId != NodeId) || (ExtractMenuId != MenuId))
                {
                    //Node IDs or Menu IDs are not match
                    return 0;
                }
            }
            //Node or Menu ID's are Matched
            return QBaseFile.Length;
        }


        ///////////////////////////////////////////////////////////////////////
        //Procedure Name :  OnQBaseOnlineHeaderParser
        //Input Parameter : InFile  : FILE POINTER
        //Output Return  : Length of Base File
        //Purpose of Function : To Validate the Base File Header
        ///////////////////////////////////////////////////////////////////////
        long OnQBaseOnlineHeaderParser(FileStream QBaseFile, out long ExtractTestTime, out long ExtractQTotalCnt,
                                out long ExtractNodeId, out long ExtractMenuId, out long ExtractTMarks, 
                                int NodeId, int MenuId, bool bCheckEnb, bool bEncBypass)
        {
            // Out parameters get defaults first, so an early return still leaves them assigned.
            ExtractNodeId = 0;
            ExtractMenuId = 0;
            ExtractQTotalCnt = 0;
            ExtractTMarks = 0;
            lReserveWord1 = 0;
            lReserveWord2 = 0;
            lReserveWord3 = 0;
            lReserveWord4 = 0;

            //Read the First Two UNICODE Bytes
            byte[] sText = new byte[ (8 * 1024)];
            QBaseFile.Read(sText, 0, 2);
        

            //Initialize the Encryption Stream
            m_decr.EncryptDataStreamInit("ENCRYPTION_KEY_PLACEHOLDER", 5);
            m_decr.b_BypassEncr = bEncBypass;	//Enable/Disable the Encryption

            //Extract the Common Header
            String sTmp = m_decr.FileReadString(QBaseFile, 100);
            String sTmp1;
            String[] TmpArr;
            int iCompNameLen, iSoftNameLen, iChapNameLen, iSoftKeyLen, iSoftSigLen,
                iMacAddrLen, iCourseLen, iSubjectLen;

            //Extract the Global Differentiation fields 
            sTmp1 = sTmp.Replace('\0', ' ');
            TmpArr = sTmp1.Split(' ');

            iCompNameLen = Convert.ToInt32(TmpArr[0]);
            iSoftNameLen = Convert.ToInt32(TmpArr[1]);
            GlobalVars.iDataBaseVersion = Convert.ToInt32(TmpArr[2]);

            iSoftKeyLen = Convert.ToInt32(TmpArr[3]);
            iSoftSigLen = Convert.ToInt32(TmpArr[4]);
            iChapNameLen = Convert.ToInt32(TmpArr[5]);
            iMacAddrLen = Convert.ToInt32(TmpArr[6]);
            ExtractTestTime = Convert.ToInt32(TmpArr[7]);
            iCourseLen = Convert.ToInt32(TmpArr[8]);
            iSubjectLen = Convert.ToInt32(TmpArr[9]);

            //Field lengths must be non-negative and fit into the remaining file
            if (!AreFieldLengthsValid(QBaseFile, iCompNameLen, iSoftNameLen, iSoftKeyLen, iSoftSigLen,
                                      iChapNameLen, iMacAddrLen, iCourseLen, iSubjectLen))
            {
                return 0;
            }


            // Company Name
            sTmp = m_decr.FileReadString(QBaseFile, (iCompNameLen + 1) * 2);
            sTmp = sTmp.Substring(0, iCompNameLen);
            // Company and software names are compared only when bCheckEnb is set. The key,
            // signature and MAC fields are read only to move past them.
            if (bCheckEnb && YIGlobalVars.GlobalVars.sCompanyName != sTmp )
            {
                return 0;
            }

            // Software Name
            sTmp = m_decr.FileReadString(QBaseFile, (iSoftNameLen + 1) * 2);
            sTmp = sTmp.Substring(0, iSoftNameLen);
            if (bCheckEnb && YIGlobalVars.GlobalVars.sSoftwareName != sTmp)
            {
                return 0;
            }

            // Software Key
            sTmp = m_decr.FileReadString(QBaseFile, (iSoftKeyLen + 1) * 2);
            sTmp = sTmp.Substring(0, iSoftKeyLen);

            // Software Signature
            sTmp = m_decr.FileReadString(QBaseFile, (iSoftSigLen + 1) * 2);
            sTmp = sTmp.Substring(0, iSoftSigLen);

            // Chapter Name
            if (iChapNameLen > 8192)
            {
                MessageBox.Show(" ERROR: Chapter Name Array Size is More Than 8192?", "File Access Error", MessageBoxButtons.OK);
                return 0;
            }
            sTmp = m_decr.FileReadString(QBaseFile, (iChapNameLen + 1) * 2);
            String ChapterName = "";
            YIGlobalVars.GlobalVars.ChapterNameCollection = new List<string>();
            // Chapter names end with '$'. Any text after the last '$' is not added to the list.
            // The bound on sTmp.Length keeps a short read from indexing past the end.
            for (int iName = 0; iName < iChapNameLen && iName < sTmp.Length; iName++)
            {
                if (sTmp[iName] != '$')
                {
                    ChapterName += sTmp[iName];
                }
                else
                {
                    YIGlobalVars.GlobalVars.ChapterNameCollection.Add(ChapterName);
                    ChapterName = "";
                }
            }
  
            // Mac Address 
            sTmp = m_decr.FileReadString(QBaseFile, (iMacAddrLen + 1) * 2);
            sTmp = sTmp.Substring(0, iMacAddrLen);

            // Course Name
            sTmp = m_decr.FileReadString(QBaseFile, (iCourseLen + 1) * 2);
            YIGlobalVars.GlobalVars.sCourseName = sTmp.Substring(0, iCourseLen);

            // Subject Name
            sTmp = m_decr.FileReadString(QBaseFile, (iSubjectLen + 1) * 2);
            YIGlobalVars.GlobalVars.sSubjectName = sTmp.Substring(0, iSubjectLen);

            
            //Extract the Common Header
            sTmp = m_decr.FileReadString(QBaseFile, 128);
            //Extract the Node ID, Menu ID, Question Total Count, Total Marks,
            String sTmp2 = sTmp.Replace("\n", "");
            TmpArr = sTmp2.Split(' ');

            ExtractNodeId = Convert.ToInt32(TmpArr[0]);
            ExtractMenuId = Convert.ToInt32(TmpArr[1]);
            ExtractQTotalCnt = Convert.ToInt32(TmpArr[2]);
            ExtractTMarks = Convert.ToInt32(TmpArr[3]);
            lReserveWord1 = Convert.ToInt32(TmpArr[4], 16);
            lReserveWord2 = Convert.ToInt32(TmpArr[5], 16);
            lReserveWord3 = Convert.ToInt32(TmpArr[6], 16);
            lReserveWord4 = Convert.ToInt32(TmpArr[7], 16);

            //Question count must fit into the remaining node entries of the file
            if (!IsQCountValid(QBaseFile, ExtractQTotalCnt))
            {
                ExtractQTotalCnt = 0;
                return 0;
            }

            if (bCheckEnb)
            {
                if ((ExtractNodeId != NodeId) || (ExtractMenuId != MenuId))
                {
                    //Node IDs or Menu IDs are not match
                    return 0;
                }
            }
            //Node or Menu ID's are Matched
            return QBaseFile.Length;
        }

        // Each node entry occupies at least 76 bytes in the file
        private bool IsQCountValid(FileStream QBaseFile, long lQCount)
        {
            return lQCount <= (QBaseFile.Length - QBaseFile.Position) / 76;
        }

        // Each field occupies (length + 1) * 2 bytes in the file
        private bool AreFieldLengthsValid(FileStream QBaseFile, params int[] Lengths)
        {
            long lTotal = 0;
            foreach (int iLen in Lengths)
            {
                if (iLen < 0)
                {
                    return false;
                }
                lTotal += ((long)iLen + 1) * 2;
            }
            return lTotal <= QBaseFile.Length - QBaseFile.Position;
        }
   }
}
