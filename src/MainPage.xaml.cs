/*
 * Converts between Roman and Arabic numerals in two linked text boxes, and can show the current
 * time and date in Roman numerals. The mode field, set when a box gains focus, decides which box's
 * TextChanged handler converts, so the box that code writes to does not convert back. ToRoman
 * builds numerals by greedy recursion. ToArabic maps each character through ToAra and walks the
 * values left to right, checking order, repetition and subtractive pairs. It throws an Exception
 * whose message is shown through the error storyboards.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Microsoft.Phone.Controls;
using System.Collections.Generic;

namespace Roman_Numerals
{
    public partial class MainPage : PhoneApplicationPage
    {
        /// <summary>
        /// 0 until either box gains focus, 1 after the Roman box does, 2 after the Arabic box does;
        /// while it is 0, neither TextChanged handler converts.
        /// </summary>
        int mode;
        public MainPage()
        {
            InitializeComponent();
        }

        void tt_Click(object sender, EventArgs e)
        {
            // Each string gets a trailing space so the last run of digits is followed by a
            // non-digit and is flushed; num is shared by both loops and is empty again when the
            // first loop ends.
            string time = DateTime.Now.ToShortTimeString() + " ", date = DateTime.Today.ToShortDateString() + " ", mess = "Time: ", num = "";
            // Digit runs are collected and replaced by their numeral, while every other character
            // is copied as is, so 10:05 becomes X:V.
            foreach (char c in time.ToCharArray())
            {
                if (Char.IsNumber(c))
                    num += c;
                else
                {
                    if (!string.IsNullOrWhiteSpace(num))
                    {
                        // Zero has no Roman form, so an hour or minute of 0 is written as N.
                        mess += Int32.Parse(num) == 0 ? "N" : ToRoman(Int32.Parse(num));
                        num = "";
                    }
                    mess += c;
                }
            }
            mess += "\nDate: ";
            foreach (char c in date.ToCharArray())
            {
                if (Char.IsNumber(c))
                    num += c;
                else
                {
                    if (!string.IsNullOrEmpty(num))
                    {
                        mess += ToRoman(Int32.Parse(num));
                        num = "";
                    }
                    mess += c;
                }
            }
            MessageBox.Show(mess, "Roman Numerals", MessageBoxButton.OK);
        }

        private void about_Click(object sender, EventArgs e)
        {
            NavigationService.Navigate(new Uri("/Page1.xaml", UriKind.Relative));
        }

        private void txtRoman_TextChanged_1(object sender, TextChangedEventArgs e)
        {
            // Convert only when the Roman box last gained focus; otherwise this change came from
            // txtArabic_TextChanged_1 writing its result.
            if (mode != 1)
                return;
            if (!string.IsNullOrEmpty(txtRoman.Text))
            {
                try
                {
                    txtArabic.Text = ToArabic(txtRoman.Text).ToString();
                    HideError();
                }
                catch (Exception ex)
                {
                    // Exceptions from ToArabic and ToAra carry a message for the user, such as the
                    // offending character or the disallowed order.
                    ShowError(ex.Message);
                }
            }
            else
            {
                txtArabic.Text = "";
                HideError();
            }
        }

        private void txtArabic_TextChanged_1(object sender, TextChangedEventArgs e)
        {
            if(mode!=2)
                return;
            if (!string.IsNullOrEmpty(txtArabic.Text))
            {
                try
                {
                    int Arabic=0;
                    // TryParse fails on non-numeric or out-of-range text, and the check below
                    // rejects zero and negatives; 4000 and above pass on to ToRoman, which throws
                    // its own message.
                    if(Int32.TryParse(txtArabic.Text, out Arabic))
                        if(Arabic>0)
                            txtRoman.Text=ToRoman(Arabic);
                        else
                            throw new Exception("Enter a valid value in range 1-3999");
                    else
                        throw new Exception("Enter a valid value in range 1-3999");
                    HideError();
                }
                catch (Exception ex)
                {
                    ShowError(ex.Message);
                }
            }
            else
            {
                txtRoman.Text = "";
                HideError();
            }
        }

        private void ShowError(string message)
        {
            // Both storyboards are paused before one starts, so a hide still running does not
            // compete with the new show, and the reverse in HideError.
            ShowErr.Pause();
            HideErr.Pause();
            txtError.Text = message;
            ShowErr.Begin();
        }

        private void HideError()
        {
            HideErr.Pause();
            ShowErr.Pause();
            HideErr.Begin();
        }
        /// <summary>
        /// Greedy recursion: take the largest value from M down to I, including the six subtractive
        /// pairs, append its symbol and recurse on the remainder, so 1994 gives M, CM, XC, IV. Zero
        /// or a negative value matches no branch and yields an empty string; 4000 or more throws.
        /// </summary>
        private string ToRoman(int arabic)
        {
            string ret="";
            if(arabic>=4000)
            {
                throw new Exception("Enter a value less than 4000");
            }
            if(arabic>=1000)
            {
                ret+="M";
                ret+=ToRoman(arabic-1000);
            }
            else if(arabic>=900)
            {
                ret+="CM";
                ret+=ToRoman(arabic-900);
            }
            else if(arabic>=500)
            {
                ret+="D";
                ret+=ToRoman(arabic-500);
            }
            else if(arabic>=400)
            {
                ret+="CD";
                ret+=ToRoman(arabic-400);
            }
            else if(arabic>=100)
            {
                ret+="C";
                ret+=ToRoman(arabic-100);
            }
            else if(arabic>=90)
            {
                ret+="XC";
                ret+=ToRoman(arabic-90);
            }
            else if(arabic>=50)
            {
                ret+="L";
                ret+=ToRoman(arabic-50);
            }
            else if(arabic>=40)
            {
                ret+="XL";
                ret+=ToRoman(arabic-40);
            }
            else if(arabic>=10)
            {
                ret+="X";
                ret+=ToRoman(arabic-10);
            }
            else if(arabic>=9)
            {
                ret+="IX";
                ret+=ToRoman(arabic-9);
            }
            else if(arabic>=5)
            {
                ret+="V";
                ret+=ToRoman(arabic-5);
            }
            else if(arabic>=4)
            {
                ret+="IV";
                ret+=ToRoman(arabic-4);
            }
            else if(arabic>=1)
            {
                ret+="I";
                ret+=ToRoman(arabic-1);
            }
            return ret;
        }

        /// <summary>
        /// Maps a one-character string to its value in either letter case; any other string throws
        /// with the character in the message.
        /// </summary>
        private int ToAra(string rom)
        {
            switch(rom)
            {
                case "m": case "M":
                    return 1000;
                case "d": case "D":
                    return 500;
                case "c": case "C":
                    return 100;
                case "l": case "L":
                    return 50;
                case "x": case "X":
                    return 10;
                case "v": case "V":
                    return 5;
                case "i": case "I":
                    return 1;
                default:
                    throw new Exception("Inavlid Character "+rom);
            }
        }
       private int ToArabic(string roman)
        {
            // res is the running total; currAra holds the value of the previous symbol or
            // subtractive pair and starts above every symbol, so the first character always takes
            // the smaller-value branch; iterate counts repeats of that value.
            int res = 0,currAra=10000,ara;
            int iterate=0;
            List<int> AraList=new List<int>();
            foreach(char c in roman.ToCharArray())
            {
                AraList.Add(ToAra(c.ToString()));
            }
            for(int i=0;i<roman.Length ;i++)
            {
                ara=AraList[i];
                if(ara<currAra)
                {
                    if(currAra.ToString().Substring(0,1)=="4" || currAra.ToString().Substring(0,1)=="9")
                    {
                        if(currAra.ToString().Length==ara.ToString().Length)
                            throw new Exception(ToRoman(ara)+" cannot follow "+ToRoman(currAra));
                    }
                    res+=ara;
                    currAra=ara;
                    iterate=1;
                    continue;
                }
                // A value may repeat up to three times, but V, L and D, whose values start with 5,
                // may never repeat.
                if(ara==currAra)
                {
                    iterate++;
                    if(iterate<=3)
                    {
                        if(!ara.ToString().StartsWith("5"))
                        {
                        res+=ara;
                        currAra=ara;
                        continue;
                        }
                        else
                        {
                                throw new Exception("Iterations of "+ToRoman(ara)+" are not allowed");
                        }
                    }
                    else
                    {
                        throw new Exception("More than 3 iterations of "+ToRoman(ara)+" are not allowed");
                    }
                }
                // A larger value is only valid as a subtractive pair: the previous symbol must be
                // a power of ten used once, and the current one five or ten times it. Because the
                // first character never reaches here, i is at least 1.
                if(AraList[i-1].ToString().StartsWith("1"))
                {
                    if(iterate==1)
                    {
                        if(AraList[i]==5*currAra ||AraList[i]==10*currAra)
                        {
                            // The symbol two places back must be at least ten times the subtracted
                            // one, so VIX fails because 5 is less than 10.
                            if(i>1 && AraList[i-2]<10*currAra)
                                throw new Exception(ToRoman(ara-currAra)+" cannot follow "+ToRoman(AraList[i-2]));
                            // The smaller value was already added, so adding ara and subtracting
                            // it twice nets ara minus it; for XIV, 11 + 5 - 2 gives 14 and currAra
                            // becomes 4.
                            res+=ara;
                            res-=2*currAra;
                            currAra=ara-currAra;
                        }
                        else
                        {
                            throw new Exception(ToRoman(ara)+" cannot follow "+ToRoman(currAra));
                        }
                    }
                    else
                    {
                        throw new Exception(ToRoman(ara)+" cannot follow iterations of "+ToRoman(currAra));
                    }
                }
                else
                {
                    throw new Exception(ToRoman(ara)+" cannot follow "+ToRoman(currAra));
                }
                iterate=1;
            }
            return res;
        }

        /// <summary>
        /// Gaining focus records which box the user is editing, which decides which TextChanged
        /// handler converts.
        /// </summary>
        private void txtRoman_GotFocus_1(object sender, RoutedEventArgs e)
        {
            mode = 1;
        }

        private void txtArabic_GotFocus_1(object sender, RoutedEventArgs e)
        {
            mode=2;
        }
    }
}
