// The user manager's script: the dialogs and list requests the page and its server-built HTML
// call, each doing the plain thing.
function um2Dialog(type, id) {
  ajax({ REQTYPE: type, REQPARAM1: id || '' }, function (t) { var w = document.getElementById('popupWindow'); w.style.display = 'block'; setHtml('popupWindow', t); });
}
function showUmMainDlg() { um2SortUsers(0); }
function um2SortUsers(col) {
  ajax({ REQTYPE: 'getUm2UserView', REQPARAM1: col }, function (t) {
    var page = document.getElementById('um2_panelarea_userview') || document.getElementById('um_panel_area');
    var box = document.getElementById('um_userview');
    if (!box) { box = document.createElement('div'); box.id = 'um_userview'; page.insertBefore(box, page.firstChild); }
    box.innerHTML = t;
  });
}
function um2NewUser() { um2Dialog('um2NewUser'); }
function um2EditUser(id) { um2Dialog('um2EditUser', id); }
function um2EditUserQ(id) { um2Dialog('um2EditUserQ', id); }
function um2DeleteUser(id) { um2Dialog('um2DeleteUser', id); }
function um2DoDeleteUser(id) { ajax({ REQTYPE: 'deleteUser', REQPARAM1: id }, function () { dismissWindow(); um2SortUsers(0); }); }
