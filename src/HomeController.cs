/*
 * Drives the choice of a company and then of a module for the signed-in user, keeping the choice
 * in session state. Index sends a SISTEMA-type user whose stored company is empty to ElijeEmpresa,
 * and everyone else to ElijeModulo. ElijeEmpresa stores a chosen id in both the session and a
 * cookie, then redirects on to ElijeModulo. ElijeModulo and ElijeOpcion run named scripts through
 * ClientRequest, passing the user and company from the session, and return
 * Theme.GetViewLayoutTemplate's string as the response body. The constructor fills ViewBag with
 * the script and style lists those templates receive.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Mvc;
using global.helper.Session;
using domain.client;
using domain.client.Helper;
using domain.theme;

namespace framework.web.cuenta.Controllers
{
    [SessionCheck]
    public class HomeController : Controller
    {
        public HomeController()
        {
            // Keys are the action names in lowercase, and each maps to the script paths for that
            // page. Index and ElijeOpcion have no entry.
            ViewBag.DepFilesJs = new Dictionary<string, object>
            {
                {"elijeempresa", new List<string> { "~/Content/Home/ElijeEmpresa.js" } },
                {"elijemodulo", new List<string> { "~/Content/Home/ElijeModulo.js" } },
                {"cargainicial", new List<string> { "~/Content/Home/CargaInicial.js" } }
            };
            // Only ElijeModulo and CargaInicial get style sheets; ElijeEmpresa has scripts alone.
            ViewBag.DepFilesCss = new Dictionary<string, object>
            {
                {"elijemodulo", new List<string> { "~/Content/Home/ElijeModulo.css" } },
                {"cargainicial", new List<string> { "~/Content/Home/CargaInicial.css" } }
            };
        }

        // GET: Home
        public ActionResult Index()
        {
            // All three tests must hold to go to company selection: the key exists, its value is
            // the empty string, and the type is SISTEMA. For example, company "" with type
            // "SISTEMA" goes to ElijeEmpresa, while company "01", or no company key at all, goes
            // to ElijeModulo.
            if(Session["SESSION_EMPRESA"] != null && Session["SESSION_EMPRESA"].ToString() == "" && Session["SESSION_TIPO"].ToString() == "SISTEMA")
            {
                return RedirectToAction("ElijeEmpresa", "Home");
            }
            else
            {
                return RedirectToAction("ElijeModulo", "Home");
            }
        }


        public ActionResult ElijeEmpresa(string id)
        {
            if(id != null)
            {
                // The id is kept in both the session and the cookie. The redirect that follows
                // then passes ElijeModulo's empty-company test, because the company is no longer
                // "".
                Session.Add("SESSION_EMPRESA", id);
                Utils.SetValueOfCookieBase("SESSION_EMPRESA", id);
                return RedirectToAction("ElijeModulo", "Home");

            }
            else
            {
                ViewBag.Title = "Elije tu Empresa";
                // With no id, the selection page is rendered with no data object, only the title
                // set above.
                return Content(Theme.GetViewLayoutTemplate(ViewData, null, "aceAdmin", "page-horizontal"));
            }
        }

        public ActionResult ElijeModulo()
        {

            // This repeats Index's test, so opening this action directly with an empty company
            // still bounces back to company selection.
            if (Session["SESSION_EMPRESA"] != null && Session["SESSION_EMPRESA"].ToString() == "" && Session["SESSION_TIPO"].ToString() == "SISTEMA")
            {
                return RedirectToAction("ElijeEmpresa", "Home");
            }

            ViewBag.Title = "Elije tu Módulo";

            // A single petition names the script and sends the user and company taken from the
            // session. Only the first element of the returned list reaches the template.
            List<ClientResponse> cr = new ClientRequest
            {
                petitions = new List<ClientRequest.Petition>
                {
                    new ClientRequest.Petition
                    {
                        items = new List<ClientRequest.Petition.ItemPetition> {
                            new ClientRequest.Petition.ItemPetition{name="script", value="gbl_obtener_modulos_por_usuario"},
                            new ClientRequest.Petition.ItemPetition{name="CodUsuario", value= Session["SESSION_ID"]},
                            new ClientRequest.Petition.ItemPetition{name="CodEmpresa", value= Session["SESSION_EMPRESA"]},
                        }
                    }
                }
            }.Execute();

            return Content(Theme.GetViewLayoutTemplate(ViewData, cr[0], "aceAdmin",  "page-horizontal"));
        }

        public ActionResult ElijeOpcion(string id)
        {
            // The two petitions differ only in the script name. Both send the module code as "/" +
            // id, so id "ventas" becomes "/ventas".
            List<ClientResponse> cr = new ClientRequest
            {
                petitions = new List<ClientRequest.Petition>
                {
                    new ClientRequest.Petition
                    {
                        items = new List<ClientRequest.Petition.ItemPetition> {
                            new ClientRequest.Petition.ItemPetition { name="script", value="gbl_obtener_menu_modulo" },
                            new ClientRequest.Petition.ItemPetition { name="CodUsuario", value= Session["SESSION_ID"] },
                            new ClientRequest.Petition.ItemPetition { name="CodModulo", value="/" + id },
                            new ClientRequest.Petition.ItemPetition { name="CodEmpresa", value= Session["SESSION_EMPRESA"]},
                        }
                    },
                    new ClientRequest.Petition
                    {
                        items = new List<ClientRequest.Petition.ItemPetition> {
                            new ClientRequest.Petition.ItemPetition { name="script", value="gbl_obtener_opciones_modulo" },
                            new ClientRequest.Petition.ItemPetition { name="CodUsuario", value= Session["SESSION_ID"] },
                            new ClientRequest.Petition.ItemPetition { name="CodModulo", value="/" + id },
                            new ClientRequest.Petition.ItemPetition { name="CodEmpresa", value= Session["SESSION_EMPRESA"]},
                        }
                    },
                }
            }.Execute();

            // Unlike the other actions, this one passes the whole response list rather than cr[0],
            // and uses the "empty" layout instead of "page-horizontal".
            return Content(Theme.GetViewLayoutTemplate(ViewData, cr, "aceAdmin", "empty"));
        }


        public ActionResult CargaInicial()
        {
            ViewBag.Title = "Carga Inicial de Información";
            return Content(Theme.GetViewLayoutTemplate(ViewData, null, "aceAdmin", "page-horizontal"));
        }

    }
}
