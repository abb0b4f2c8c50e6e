/*
 * Shows the licence text in a web view as a page the user cannot back out of, and waits for one of
 * two buttons. The constructor wraps the fixed HTML fragment in a minimal document and hands it to
 * the web view declared in the page's XAML. Declining ends the whole process at once. Accepting
 * first stores a true flag through a preferences service taken from the global service locator,
 * then dismisses the page from the modal stack. The saved flag is the only state this page leaves
 * behind, so the accept path has to write it before the page goes away.
 */
using CommonServiceLocator;
using Renrilio.LiftRight.Mobile.Services;
using System;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Renrilio.LiftRight.Mobile.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class EulaPage : ContentPage
    {
        /// <summary>
        /// HTML fragment made of concatenated literals, kept in a readonly field that the
        /// constructor reads once. HTML collapses the embedded "\n" characters into ordinary
        /// spaces, so they only keep the source readable; visible line breaks come solely from the
        /// "&lt;br&gt;" tags, with each "&lt;br&gt;&lt;br&gt;" pair giving one blank line between
        /// sections. Quotation marks are written as the numeric entity "&amp;#34;", which renders
        /// as a plain double quote, so no C# escaping is needed inside the literals. Any new markup
        /// added here must be valid inside a body element, since the constructor places the
        /// fragment between body tags.
        /// </summary>
        private readonly string content =
            "<b>Disclaimer and EULA</b>\n" +
            "<br><br>\n\n" +
            "The LiftRight<sup><small>sm</small></sup> app is made available as a tool intended to be utilized by individuals to assist in \n" +
            "analyzing the safety of lifting tasks.All calculated results are based upon the National Institute for Occupational Safety and\n" +
            "Health (&#34;NIOSH&#34;) lifting equation.The NIOSH lifting equation is designed to provide calculations based only on two-handed manual\n" +
            "lifting tasks.  Because the calculations provided depend on many factors, including the accuracy of the information that you enter,\n" +
            "Contoso Assurance Group cannot and does not guarantee the applicability, accuracy or completeness of the calculations or\n" +
            "results with regard to individual circumstances.\n" +
            "<br><br>\n\n" +
            "<b>Contoso Assurance Group's End User License Agreement (EULA)</b>\n" +
            "<br><br>\n\n" +
            "END-USER LICENSE AGREEMENT FOR THE SOFTWARE APPLICATION OFFERED BY CONTOSO ASSURANCE GROUP (&#34;CAG&#34;) UNDER THE TRADE MARK \n" +
            "&#34;LIFTRIGHT,&#34; WHICH YOU ARE ATTEMPTING TO DOWLOAD, INCLUDING BUT NOT LIMITED TO SOURCE CODE, OBJECT CODE, PICTURES, PHOTOGRAPHS, \n" +
            "ANIMATIONS, VIDEOS, AUDIOS, MUSIC, TEXT AND &#34;APPLETS&#34; THAT ARE CONTAINED IN THE SOFTWARE(&#34;Application&#34;)\n" +
            "<br><br>\n\n" +
            "<center>- IMPORTANT -</center>\n" +
            "<br><br>\n\n" +
            " PLEASE READ CAREFULLY BEFORE CONTINUING:  BY DOWLOADING OR USING THIS APPLICATION ON YOUR SMART PHONE, TABLET OR OTHER DEVICE\n" +
            "(collectively, &#34;Device&#34;), YOU ARE AGREEING TO BE SUBJECT TO THE TERMS OF THIS AGREEMENT.\n" +
            "<br><br>\n\n" +
            "This End-User License Agreement (&#34;EULA&#34; or &#34;Agreement&#34;) is a legal agreement between you(either an individual or a single entity)\n" +
            "(&#34;you&#34; or &#34;your&#34;) and CAG for the Application.The Application made available to you is licensed, not sold, to you.  CAG\n" +
            "reserves all rights not expressly granted to you.IF YOU DO NOT AGREE TO THE TERMS AND CONDITIONS OF THIS EULA, YOU SHOULD NOT\n\n" +
            "DOWNLOAD OR USE THE APPLICATION.\n" +
            "<br><br>\n\n" +
            "1. Scope of License.This license granted to you by CAG for the Application is limited to a non-exclusive, non-transferable\n" +
            "license to use the Application on a single Device that you own or control for your individual use.This license does not allow you\n" +
            "to use the Application on any Device that you do not own or control.  You may not, and will not, allow or cause any third party to\n" +
            "rent, lease, lend, sell, redistribute or sublicense the Application.You may not, or direct any third party to, copy, decompile,\n" +
            "reverse engineer, disassemble, attempt to derive the source code of, modify, or create derivative works of the Application, any\n" +
            "updates, or any part thereof (except as expressly permitted by this license and except as and only to the extent any foregoing\n" +
            "restriction is prohibited by applicable law or to the extent as may be permitted by the licensing terms governing the use of any\n" +
            "open sourced components included with the licensed application).  Any attempt to do so is a violation of the rights of CAG and its\n" +
            "licensors.If you breach this restriction, you may be subject to prosecution and damages.  The terms of the license will govern\n" +
            "any upgrades provided by CAG, if any, that replace and/or supplement the original Application, unless such upgrade is accompanied\n" +
            "by a separate license in which case the terms of that license will govern.\n" +
            "<br><br>\n\n" +
            "2. Ownership.The Application is the property of CAG.  Title and copyrights to the Application, in whole and in part, and all\n" +
            "copies thereof, and all modifications and enhancements, derivatives and other alterations of the Application, regardless of who\n" +
            "made any modifications, if any, are, and will remain, the sole and exclusive property of CAG and its suppliers and licensors.  The\n" +
            "Application is protected by the United States Copyright Law and International Treaty provisions.You agree to abide by the\n" +
            "copyright law and all other applicable laws of the United States including, but not limited to, export control laws.You\n" +
            "acknowledge the exclusive rights of CAG in the Application, and agree that you shall not challenge, or assist in any challenge to,\n" +
            "the validity or exclusivity of the ownership thereof, or the validity of this license.\n" +
            "<br><br>\n\n" +
            "3. Consent to Use of Data.You agree that CAG may collect and use technical data and related information, including but not\n" +
            "limited to technical information about your Device, system and application software, and peripherals, that is gathered periodically\n" +
            "to facilitate the provision of software updates, product support and other services to you (if any) related to the Application.\n" +
            "CAG may use this information to improve its products or to provide services or technologies to you as long as the information is \n" +
            "in a form that does not personally identify you. In the event that the Application crashes or otherwise fails, CAG may track and\n" +
            "share relevant data about that event, your Device, the location of your Device, and your use of the Application with a third party\n" +
            "mobile app service provider in order to receive feedback, troubleshooting advice, and crash and failure analysis and/or reports\n" +
            "relating to that event from that third party mobile app service provider.CAG may use the information received from the third\n" +
            "party mobile app service provider to improve the Application and other products and services.\n" +
            "<br><br>\n\n" +
            "4. Termination.The license is effective until terminated by you or CAG.CAG may terminate the license at any time and for any\n" +
            "reason without notice and without liability.Your rights under this license will terminate automatically and immediately without\n" +
            "notice if you fail to comply with any term(s) of this license.Upon termination of the license, you shall cease all use of the\n" +
            "Application, and destroy all copies, full or partial, of the Application.\n" +
            "<br><br>\n \n" +
            "5. No Support.  CAG has no obligation to provide you with any updates, new versions, enhancements, error corrections, or any other\n" +
            "modification of the Application under this Agreement, but, if CAG does so, in its sole and absolute discretion, any such\n" +
            "modification shall be considered the &#34;Application&#34; and subject to the terms of this Agreement unless subject to a separate license.\n" +
            " The information in the NIOSH Lifting Equation that are part of this Application is subject to change.CAG has no obligation to\n" +
            "provide you with notice of any changes or modifications to the information.CAG is entitled to revise these terms at any time and\n" +
            "reserves the right, at its own discretion and without notice, to discontinue the service.\n" +
            "<br><br>\n\n" +
            "6. NO WARRANTY OR DISCLAIMERS.  YOU EXPRESSLY ACKNOWLEDGE AND AGREE THAT USE OF THE APPLICATION IS AT YOUR SOLE RISK AND THAT THE\n" +
            "ENTIRE RISK AS TO SATISFACTORY QUALITY, PERFORMANCE, ACCURACY AND EFFORT IS WITH YOU.  YOU FURTHER EXPRESSLY ACKNOWLEDGE AND AGREE\n" +
            "THAT THE INFORMATION CONTAINED IN THE APPLICATION IS SUBJECT TO CHANGE AND THAT CAG HAS NO OBLIGATION TO INFORM YOU OF SUCH\n" +
            "CHANGE.TO THE MAXIMUM EXTENT PERMITTED BY APPLICABLE LAW, THE APPLICATION IS PROVIDED &#34;AS IS&#34; AND &#34;AS AVAILABLE,&#34; WITH ALL FAULTS\n" +
            "AND WITHOUT WARRANTY OF ANY KIND, AND CAG HEREBY DISCLAIMS ALL WARRANTIES AND CONDITIONS WITH RESPECT TO THE APPLICATION, EITHER\n" +
            "EXPRESS, IMPLIED OR STATUTORY, INCLUDING, BUT NOT LIMITED TO, THE IMPLIED WARRANTIES AND/OR CONDITIONS OF MERCHANTABILITY, OF\n" +
            "SATISFACTORY QUALITY, OF FITNESS FOR A PARTICULAR PURPOSE, OF ACCURACY, OF COMPLETENESS, OF QUIET ENJOYMENT, OF TITLE AND NON-\n" +
            "INFRINGEMENT OF THIRD PARTY RIGHTS, AND OF SECURITY.CAG DOES NOT WARRANT AGAINST INTERFERENCE WITH YOUR ENJOYMENT OF THE\n" +
            "APPLICATION, THAT THE FUNCTIONS CONTAINED IN THE APPLICATION WILL MEET YOUR REQUIREMENTS, THAT THE OPERATION OF THE APPLICATION\n" +
            "WILL BE UNINTERRUPTED OR ERROR-FREE, OR THAT DEFECTS IN THE APPLICATION WILL BE CORRECTED, OR THAT THE WEBSITE OR SERVER THAT MAKES\n" +
            "THE APPLICATION AVAILABLE ARE FREE OF VIRUSES OR OTHER HARMFUL COMPONENTS.NO ORAL OR WRITTEN INFORMATION OR ADVICE GIVEN BY CAG\n" +
            "OR ITS AUTHORIZED REPRESENTATIVES SHALL CREATE A WARRANTY.  SHOULD THE APPLICATION PROVE DEFECTIVE, YOU ASSUME THE ENTIRE COST OF\n" +
            "ALL NECESSARY SERVICING, REPAIR OR CORRECTION.NEITHER CAG NOR ITS AFFILIATES, SUBSIDIARIES, OR REPRESENTATIVES MAKE ANY\n" +
            "REPRESENTATIONS REGARDING THE USE OR THE RESULTS OF THE USE OF THE APPLICATION IN TERMS OF ITS CORRECTNESS, ACCURACY, RELIABILITY,\n" +
            "COMPLETENESS OR OTHERWISE.THE INFORMATION CONTAINED IN THE APPLICATION, INCLUDING WITHOUT LIMITATION ANY INSURANCE PRODUCT\n" +
            "DESCRIPTIONS, ARE NOT INTENDED TO BE COMPLETE DESCRIPTIONS OF ALL TERMS, EXCLUSIONS AND CONDITIONS, BUT ARE PROVIDED SOLELY FOR\n" +
            "GENERAL INFORMATIONAL PURPOSES ONLY.THE INFORMATION CONTAINED IN THE APPLICATION IS NOT INTENDED TO BE LEGAL ADVICE.CAG, ITS\n" +
            "EMPLOYEES AND ITS REPRESENETATIVES DO NOT PROVIDE LEGAL ADVICE.\n" +
            "<br><br>\n\n" +
            "7. Services; Third-Party Materials.  The Application may enable access to third-party services and web sites (collectively and\n" +
            "individually, &#34;Services&#34;).  Use of the Services may require Internet access and that you accept additional terms of service.  You\n" +
            "agree to use the Services at your sole risk, and that CAG does not warrant or endorse and does not assume and will not have any\n" +
            "liability or responsibility to you or any other person for any third-party Services, Third-Party Materials or web sites, or for any\n" +
            "other materials, products, or services of third parties.\n" +
            "<br><br>\n\n" +
            "In addition, third-party Services and Third-Party Materials that may not be available in all languages or in all countries.  CAG\n" +
            "makes no representation that such Services and Materials are appropriate or available for use in any particular location.  To the\n" +
            "extent you choose to access such Services or Materials, you do so at your own initiative and are responsible for compliance with\n" +
            "any applicable laws, including but not limited to applicable local laws.  CAG and its licensors reserve the right to change, \n" +
            "suspend, remove or disable access to any such Services via the Application at any time without notice.  In no event will CAG be\n" +
            "liable for the removal of or disabling of access to any such Services.CAG may also impose limits on the use of or access to\n" +
            "certain Services, in any case and without notice or liability.\n" +
            "<br><br>\n\n" +
            "8. Limitation of Liability.TO THE EXTENT NOT PROHIBITED BY LAW, IN NO EVENT SHALL CAG BE LIABLE FOR ANY LOSS, DAMAGE OR INJURY,\n" +
            "OR ANY DIRECT, INCIDENTAL, PUNITIVE, SPECIAL, INDIRECT OR CONSEQUIENTAL DAMAGES WHATSOEVER, INCLUDING, WITHOUT LIMITATION, DAMAGES\n" +
            "FOR LOSS OF DATA, BUSINESS INTERRUPTION OR ANY OTHER COMMERCIAL DAMAGES OR LOSSES, ARISING OUT OF OR RELATED TO, DIRECTLY OR\n" +
            "INDIRECTLY, YOUR USE OR INABILITY TO USE THE APPLICATION, HOWEVER CAUSED, REGARDLESS OF THE THEORY OF LIABILITY(CONTRACT, TORT OR\n" +
            "OTHERWISE) AND EVEN IF CAG HAS BEEN ADVISED OF THE POSSIBILITY OF SUCH DAMAGES.This limitation of liability includes, but is not\n" +
            "limited to, transmission of viruses that infect a user's equipment, equipment failure, unauthorized access, theft, operational \n" +
            "errors or any force majeure.\n" +
            "<br><br>\n\n" +
            "9. Your Liabilities.Except where prohibited by applicable law, you agree to defend, indemnify and hold harmless CAG, its\n" +
            "directors, employees and agents from any and all loss, damage, liability, and legal fees including, but not limited to, reasonable\n" +
            "fees and disbursements of counsel incurred by CAG in any action or proceeding between you and CAG or between CAG and any third\n" +
            "party related to this Agreement resulting directly or indirectly from your use of the Application.\n" +
            "<br><br>\n\n" +
            "10. Export Restrictions/Legal Compliance.  You may not use or otherwise export or re-export the Application except as authorize by\n" +
            "United States law and the laws of the jurisdiction in which the Application was obtained.In particular, but without limitation,\n" +
            "the Application may not be exported or re-exported (a) into any U.S.embargoed countries or (b) to anyone on the U.S.Treasury\n" +
            "Department's list of Specially Designated Nationals or the U.S. Department of Commerce's Denied Person's List or Entity List.  By \n" +
            "using the Application, you represent and warrant that you are not located in any such country or on any such list.You also agree\n" +
            "that you will not use these products for any purposes prohibited by United States law, including, without limitation, the\n" +
            "development, design, manufacture or production of nuclear, missiles, or chemical or biological weapons.\n" +
            "<br><br>\n\n" +
            "11. For U.S.Government End Users.The Application was developed at private expense and is a &#34;commercial item&#34; as that term is \n" +
            "defined at 48 C.F.R. 2.101, consisting of &#34;commercial computer software&#34; and &#34;commercial computer software documentation&#34; as such\n" +
            "terms are used in 48 C.F.R. 12.212.  Consistent with 48 C.F.R. 12.212 and 48 C.F.R. 227.7202-1 through 227.7202-4, all U.S.\n" +
            "Government end users acquire the Application with only those limited rights set forth therein.Publisher is Contoso Assurance\n" +
            "Group, 100 Main Street, Anytown, Iowa 00000.  Unpublished rights reserved under the copyright laws of the United\n" +
            "States.\n" +
            "<br><br>\n\n" +
            "12. General.Failure of CAG to enforce any provision of this EULA shall not be construed as a waiver or limitation of CAG's \n" +
            "right to subsequently enforce and compel strict compliance with every provision of this EULA.If any term or provision of this\n" +
            "EULA is invalid or unenforceable to any extent, the remainder of this EULA shall be valid and enforced to the fullest extent\n" +
            "permitted by law.This EULA is governed by and construed in accordance with the laws of the State of Iowa, without giving effect\n" +
            "to the principles of conflicts of laws.  Your use of the Application may also be subject to other local, state, national, or\n" +
            "international laws.You and CAG further agree that the sole jurisdiction and venue for any litigation arising from or relating to\n" +
            "this EULA is an appropriate federal or state court located in Anytown, Iowa.No action regardless of form arising out of this\n" +
            "Agreement may be brought by you more than one (1) year after the action has accrued.This EULA, together with the terms and\n" +
            "conditions of any agent contract between you and CAG, sets forth the entire agreement of the parties with respect to your use of\n" +
            "the Application.  You shall comply with all applicable State and Federal laws and regulations in your use of the Application.This\n" +
            "EULA and any of the rights or obligations hereunder are not assignable without CAG's prior written permission.  No modification or \n" +
            "attempted modification of this Agreement by you shall be binding on CAG unless made in writing and physically signed by an\n" +
            "authorized officer of CAG.  CAG may amend this Agreement in any way at any time upon notice to you.Notice may be delivered to\n" +
            "you by electronic mail, posting on the CAG website, or by providing you with a modified EULA via any update to this Application.\n" +
            "Your continued use of the Application is your agreement to the terms of any such amendment(s).  All rights and benefits granted\n" +
            "hereunder to CAG, including without limitation any disclaimers, limitations on liability and indemnification and hold harmless\n" +
            "rights, shall extend to and may be exercised by CAG as well as any and all of CAG's affiliates, subsidiaries and parent \n" +
            "companies.Sections 2, 3, 5, 6, 7, 8, 9, 10, 11, 12 and 13 shall survive termination of this EULA.\n" +
            "<br><br>\n\n" +
            "13. Waiver of Jury Trial.  EACH PARTY, TO THE EXTENT PERMITTED BY LAW, KNOWINGLY, VOLUNTARILY AND INTENTIONALLY, AND FREE FROM\n" +
            "DURESS OR COERCION, WAIVES ITS RIGHT TO A TRIAL BY JURY IN ANY ACTION OR LEGAL PROCEEDING ARISING OUT OF OR RELATING TO THIS\n" +
            "AGREEMENT.\n" +
            "<br><br>";

        /// <summary>
        /// Holds the source object built in the constructor, the same instance the web view shows.
        /// Assigning a new object to this field later does not change what the view displays,
        /// because only the constructor copies it into EulaWebView.Source.
        /// </summary>
        public HtmlWebViewSource HtmlSource;

        /// <summary>
        /// Builds the page in a fixed order: the XAML-created controls first, then the HTML source,
        /// then hooking that source to the view. No network or file access is involved, because the
        /// markup comes entirely from the in-memory string.
        /// </summary>
        public EulaPage()
        {
            // Must run first. It creates the controls declared in XAML and assigns named fields
            // such as EulaWebView. Before this call that field is still null, so setting Source
            // earlier would throw.
            InitializeComponent();

            // Wraps the fragment in bare html and body tags, with no head, styles or base URL.
            // Page styling therefore comes from the platform web view's defaults. For example, the
            // "<center>" line is centred only by that tag's built-in behaviour.
            HtmlSource = new HtmlWebViewSource
            {
                Html = @"<html><body>" + content + "</body></html>"
            };

            // Setting Source is what makes the web view load and render the markup. Nothing is
            // shown in it until this line runs.
            EulaWebView.Source = HtmlSource;
        }

        /// <summary>
        /// Decline path, with the standard event-handler signature. It does not touch the saved
        /// preference, so the stored acceptance value stays as it was before the page appeared.
        /// </summary>
        private void OnCancelButtonClicked(object sender, EventArgs args)
        {
            // Terminates the current process right away rather than closing the page or
            // navigating. No later code in this handler runs, and no page or application lifecycle
            // callbacks are awaited first.
            System.Diagnostics.Process.GetCurrentProcess().Kill();
        }

        /// <summary>The back key leaves this page where it is.</summary>
        protected override bool OnBackButtonPressed() => true;

        /// <summary>
        /// Accept path. It is async void because event handlers must return void. An exception from
        /// the preference write or from the modal pop therefore cannot be caught by whoever raised
        /// the click. It surfaces on the UI context instead.
        /// </summary>
        private async void OnAcceptButtonClicked(object sender, EventArgs args)
        {
            // Resolves SavedPreferences from the global CommonServiceLocator instance, which
            // requires a locator provider to have been registered before the button can be
            // clicked. The value is written before navigation starts, so anything that reads the
            // preference once this page is gone already sees true. Swapping these two steps would
            // let code resumed by the pop observe the old value.
            ServiceLocator.Current.GetInstance<SavedPreferences>().
                SetEulaAcceptedPreferenceValue(true);
            // Removes the top page of the modal stack, which assumes this page was presented with
            // a modal push. Because the back key is swallowed and the cancel button ends the
            // process, this call is the only way the page leaves the screen without killing the
            // app.
            await Navigation.PopModalAsync();
        }
    }
}
