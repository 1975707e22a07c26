(function () {
    var l = abp.localization.getResource('IdentityPlus');

    abp.ui.extensions.tableColumns
        .get('identity.user')
        .addContributor(function (columnList) {
            ['ProjectName', 'SectionName', 'DepartmentName', 'JobName', 'Remark'].forEach(function (name) {
                columnList.addTail({
                    title: l('DisplayName:' + name),
                    data: 'extraProperties.' + name,
                    orderable: false
                });
            });
        });
})();
