/*
 * Builds an accident damage report and renders it as an HTML fragment. InvolvedPerson holds one
 * opposite driver or witness and turns its non-empty fields into labelled lines. DamageReportData
 * holds the whole report: fixed three-slot arrays of people, photo and damage-point lists per car,
 * and free-text notes. getHTMLReport reads a VehicleInfo and this state and produces a header, a
 * two-column table with alternating row shading, then one damages section for each car. Each
 * user-entered string goes through a local HtmlEncode before it is appended, and labels come from
 * AppResources.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using DriverDS;
using Xamarin.Forms;
using PortableApp.Resources;

namespace PortableApp
{
    /// <summary>
    /// One involved party, with every field defaulting to an empty string so the empty checks in
    /// toHTMLString work on a new instance.
    /// </summary>
    public class InvolvedPerson
    {
        public String Name { get; set; }
        public String StreetNo { get; set; }
        public String PostcodeCity { get; set; }
        public String Country { get; set; }
        public String Phone { get; set; }
        public String Car_PlateNumber { get; set; }
        public String Car_Make { get; set; }
        public String Car_Model { get; set; }

        public InvolvedPerson()
        {
            Name = "";
            StreetNo = "";
            PostcodeCity = "";
            Country = "";
            Phone = "";
            Car_PlateNumber = "";
            Car_Make = "";
            Car_Model = "";           
        }

        /// <summary>
        /// Returns one "Label: value&lt;br&gt;" line per non-empty field, in fixed order. A person
        /// without a Name yields "" even when other fields are filled, so such entries drop out of
        /// the report entirely.
        /// </summary>
        public String toHTMLString()
        {
            if (Name == "") return "";

            String s = "";
            
            if (Name != "") s += AppResources._fliapp_DamageReport_Page2_InvolvedPerson_Name + ": " + HtmlEncode(Name) + "<br>";
            if (StreetNo != "") s += AppResources._fliapp_DamageReport_Page2_InvolvedPerson_Street + ": " + HtmlEncode(StreetNo) + "<br>";
            if (PostcodeCity != "") s += AppResources._fliapp_DamageReport_Page2_InvolvedPerson_Zipcode_City + ": " + HtmlEncode(PostcodeCity) + "<br>";
            if (Country != "") s += AppResources._fliapp_DamageReport_Page2_InvolvedPerson_Country + ": " + HtmlEncode(Country) + "<br>";
            if (Phone != "") s += AppResources._fliapp_DamageReport_Page2_InvolvedPerson_Phone + ": " + HtmlEncode(Phone) + "<br>";
            if (Car_PlateNumber != "") s += AppResources._fliapp_DamageReport_Page2_InvolvedPerson_Car_PlateNumber + ": " + HtmlEncode(Car_PlateNumber) + "<br>";
            if (Car_Make != "") s += AppResources._fliapp_DamageReport_Page2_InvolvedPerson_Car_Make + ": " + HtmlEncode(Car_Make) + "<br>";
            if (Car_Model != "") s += AppResources._fliapp_DamageReport_Page2_InvolvedPerson_Car_Model + ": " + HtmlEncode(Car_Model) + "<br>";
            
            return s;
        }

        /// <summary>
        /// Escapes the five HTML-significant characters. The ampersand is replaced first so that
        /// the entities added by later replacements are not escaped again; null becomes "".
        /// </summary>
        private static String HtmlEncode(String text)
        {
            if (text == null) return "";
            return text.Replace("&", "&amp;").Replace("<", "&lt;").Replace(">", "&gt;").Replace("\"", "&quot;").Replace("'", "&#39;");
        }
    }

    /// <summary>
    /// Collected report state, filled in by the app's pages and read by getHTMLReport and the two
    /// AnyDamages checks.
    /// </summary>
    public class DamageReportData
    {
        public InvolvedPerson[] OppositeDrivers { get; set; }
        public InvolvedPerson[] Witnesses { get; set; }

        public List<Image> YourCarFotos { get; set; }
        public List<Image> OtherCarFotos { get; set; }

        public Boolean CalledThePolice { get; set; }
        public Boolean AnyInjuredPersons { get; set; }

        public String DamagesNoteYourCar { get; set; }
        public String DamagesNoteOtherCar { get; set; }

        public List<Point> DamagePointsYourCar { get; set; }
        public List<Point> DamagePointsOtherCar { get; set; }

        public String AccidentAddress  { get; set; }
        public String AccidentDescription  { get; set; }
        public DateTime AccidentDateTime { get; set; }

        public Image YourCarDamageSketchImage { get; set; }
        public Image OtherCarDamageSketchImage { get; set; }

        public DamageReportData()
        {
            // Three slots each, all starting as null; consumers skip null or unnamed entries, so
            // unused slots are harmless.
            OppositeDrivers = new InvolvedPerson[3];
            Witnesses = new InvolvedPerson[3];
            YourCarFotos  = new List<Image>();
            OtherCarFotos  = new List<Image>();
            AnyInjuredPersons = false;
            CalledThePolice  = false;
            DamagesNoteYourCar  = "";
            DamagesNoteOtherCar = "";
            DamagePointsYourCar = new List<Point>();
            DamagePointsOtherCar = new List<Point>();
            AccidentAddress = "";
            AccidentDescription = "";
            // Defaults to the moment the report object is created, not to the moment of the
            // accident.
            AccidentDateTime = DateTime.Now;
            YourCarDamageSketchImage = null;
            OtherCarDamageSketchImage = null;
        }

        /// <summary>
        /// True if this car has at least one photo, at least one marked damage point, or a
        /// non-empty note; null collections and a null note count as "no damage".
        /// </summary>
        public Boolean AnyDamages_YourCar()
        {
            if (YourCarFotos != null && YourCarFotos.Count > 0) return true;
            if (DamagePointsYourCar != null && DamagePointsYourCar.Count > 0) return true;
            if (DamagesNoteYourCar != null && DamagesNoteYourCar != "") return true;
            return false;
        }

        /// <summary>
        /// Same rule as AnyDamages_YourCar, applied to the other car's photos, points and note.
        /// </summary>
        public Boolean AnyDamages_OtherCar()
        {
            if (OtherCarFotos != null && OtherCarFotos.Count > 0) return true;
            if (DamagePointsOtherCar != null && DamagePointsOtherCar.Count > 0) return true;
            if (DamagesNoteOtherCar != null && DamagesNoteOtherCar != "") return true;
            return false;
        }

        /// <summary>
        /// Same escaping as InvolvedPerson.HtmlEncode: ampersand first, null mapped to "".
        /// </summary>
        private static String HtmlEncode(String text)
        {
            if (text == null) return "";
            return text.Replace("&", "&amp;").Replace("<", "&lt;").Replace(">", "&gt;").Replace("\"", "&quot;").Replace("'", "&#39;");
        }

        /// <summary>
        /// vehicle must be non-null because Make, Model and LicensePlateNumber are read directly.
        /// The table rows appear in this order: vehicle, date/time, place, police, injuries,
        /// opposite drivers, witnesses, description. The two damages sections follow the table.
        /// </summary>
        public String getHTMLReport(VehicleInfo vehicle)
        {
            StringBuilder sb = new StringBuilder();

            sb.Append("<h4>"+AppResources._fliapp__MenuItem_DamageReport+"</h4><p><table>");

            // Row counter used only for shading. Odd rows get the grey bgColor attribute, so rows
            // 1, 3, 5 and 7 (vehicle, place, injuries, witnesses) are grey and the others are
            // plain.
            int i = 0;
            String color = "";
            String sp = " bgColor=\"#E0E0E0\"";

            i++;
            color = ((i % 2) == 1) ? sp : "";
            sb.Append("<tr" + color + "><td><b>" + AppResources._fliapp__PageTitle_Vehicle + ":</b></td><td>" + HtmlEncode(vehicle.Make) + " " + HtmlEncode(vehicle.Model) + "<br>" + HtmlEncode(vehicle.LicensePlateNumber) + "</td></tr>");
            i++;
            color = ((i % 2) == 1) ? sp : "";
            // DateTime.ToString() formats with the current culture, so the date layout follows the
            // device settings.
            sb.Append("<tr" + color + "><td><b>" + AppResources._fliapp_DamageReport_Page4_AccidentDateTime + ":</b></td><td>" + AccidentDateTime.ToString() + "</td></tr>");
            i++;
            color = ((i % 2) == 1) ? sp : "";
            sb.Append("<tr" + color + "><td><b>" + AppResources._fliapp_DamageReport_Page4_AccidentPlace + ":</b></td><td>" + HtmlEncode(AccidentAddress) + "</td></tr>");
            
            i++;
            color = ((i % 2) == 1) ? sp : "";
            // The bool is concatenated directly, giving "True" or "False" instead of a localized
            // yes or no.
            sb.Append("<tr" + color + "><td><b>" + AppResources._fliapp_DamageReport_Page1_Question1 + ":</b></td><td>" + CalledThePolice + "</td></tr>");
            i++;
            color = ((i % 2) == 1) ? sp : "";
            
            sb.Append("<tr" + color + "><td><b>" + AppResources._fliapp_DamageReport_Page1_Question2 + ":</b></td><td>" + AnyInjuredPersons + "</td></tr>");
            
            String s = "";
            String w = "";

            // Counts of people already written, used so the "--<p>" separator goes only between
            // entries. For two drivers A and B, s becomes A's lines, then "--<p>", then B's lines.
            int n1 = 0;
            int n2 = 0;
 
            foreach (InvolvedPerson dr in OppositeDrivers)
            {
                if (dr != null && dr.Name != "")
                {
                    // toHTMLString already escapes each value, so s and w are inserted into the
                    // table without further encoding.
                    String ss = dr.toHTMLString();
                    if (ss != "")
                    {
                        if (n1 > 0) s += "--<p>"; 
                        n1++;
                        s += ss;
                    }                    
                }
            }

            foreach (InvolvedPerson w1 in Witnesses)
            {
                if (w1 != null && w1.Name != "")
                {
                    String ww = w1.toHTMLString();
                    if (ww != "")
                    {
                        if (n2 > 0) w += "--<p>"; 
                        n2++;
                        w += ww;
                    }
                }
            }

            i++;
            color = ((i % 2) == 1) ? sp : "";
            // If no driver has a name, s stays "" and the row shows an empty cell instead of a
            // dash.
            sb.Append("<tr" + color + "><td><b>" + AppResources._fliapp_DamageReport_Page1_Question3 + ":</b></td><td>" + s + "</td></tr>");
            i++;
            color = ((i % 2) == 1) ? sp : "";
            sb.Append("<tr" + color + "><td><b>" + AppResources._fliapp_DamageReport_Page1_Question4 + ":</b></td><td>" + w + "</td></tr>");

            i++;
            color = ((i % 2) == 1) ? sp : "";
            sb.Append("<tr" + color + "><td><b>" + AppResources._fliapp_DamageReport_Page4_AccidentDescription + ":</b></td><td>" + HtmlEncode(AccidentDescription) + "</td></tr>");

            sb.Append("</table>");
            sb.Append("<p><b>"+AppResources._fliapp_DamageReport_Damages+" - </b><br>");

            // With no photos, points or note, the section shows just "-". Otherwise the bullet
            // list appears only when there are photos or points, and the note follows as its own
            // paragraph.
            if (AnyDamages_YourCar() == false) 
            { 
                sb.Append("-");
            }
            else
            {
                if ((YourCarFotos != null && YourCarFotos.Count > 0) || (DamagePointsYourCar != null && DamagePointsYourCar.Count > 0))
                {
                    sb.Append("<p>");
                    sb.Append("<ul>");

                    if (YourCarFotos != null && YourCarFotos.Count > 0)
                    {
                        sb.Append("<li>" + YourCarFotos.Count + " " + AppResources._fliapp_DamageReport_Page3_Fotos + "</li>");                    
                    }

                    if (DamagePointsYourCar != null && DamagePointsYourCar.Count > 0)
                    {
                        // Shows only the number of marked points, not their coordinates.
                        sb.Append("<li>" + AppResources._fliapp_DamageReport_Page3_Headline + " (" + DamagePointsYourCar.Count + " )</li>");                    
                    }

                    sb.Append("</ul>");
                }

                if (DamagesNoteYourCar != null && DamagesNoteYourCar != "")
                {
                    sb.Append("<p>" + AppResources._fliapp_DamageReport_Page3_MakeAdditionalNotes + ":<br>" + HtmlEncode(DamagesNoteYourCar));
                }                        
            }

            // The heading for the other car adds the other-car label, while the first heading ends
            // with " - " and no car name.
            sb.Append("<p><b>" + AppResources._fliapp_DamageReport_Damages +" - "+ AppResources._fliapp_DamageReport_Page3_Option_OtherCar + "</b><br>");
            if (AnyDamages_OtherCar() == false)
            {
                sb.Append("-");
            }
            else
            {
                if ((OtherCarFotos != null && OtherCarFotos.Count > 0) || (DamagePointsOtherCar != null && DamagePointsOtherCar.Count > 0)) 
                {
                    sb.Append("<p>");
                    sb.Append("<ul>");

                    if (OtherCarFotos != null && OtherCarFotos.Count > 0)
                    {
                        sb.Append("<li>" + OtherCarFotos.Count + " " + AppResources._fliapp_DamageReport_Page3_Fotos + "</li>");                    
                    }

                    if (DamagePointsOtherCar != null && DamagePointsOtherCar.Count > 0)
                    {
                        sb.Append("<li>" + AppResources._fliapp_DamageReport_Page3_Headline + " (" + DamagePointsOtherCar.Count + " )</li>");                    
                    }

                    sb.Append("</ul>");
                }

                if (DamagesNoteOtherCar != null && DamagesNoteOtherCar != "")
                {
                    sb.Append("<p>" + AppResources._fliapp_DamageReport_Page3_MakeAdditionalNotes + ":<br>" + HtmlEncode(DamagesNoteOtherCar));
                }
            }

            return sb.ToString();
        }

        public void getReportAttachmentFiles()
        {
        }
        

    }
    
   
}
